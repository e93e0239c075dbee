// Stand-in for the Unity engine: only the members that the scripts in src/ use, with no physics,
// rendering or scene loading. The host (example/) sets the screen, the key and the click of a frame,
// and reads what the scripts destroyed, drew and asked to load.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		public bool destroyed;

		public static void Destroy(Object obj)
		{
			obj.destroyed = true;
		}
	}

	public class GameObject : Object
	{
		public string tag;
	}

	public class Component : Object
	{
		public GameObject gameObject;
	}

	public class MonoBehaviour : Component
	{
		public bool enabled = true;

		// Runs the routine to its first yield; the engine would go on with it later.
		public void StartCoroutine(IEnumerator routine)
		{
			routine.MoveNext();
		}

		// The engine's call of a script's message method (Start, Update, OnGUI, OnTriggerExit...) by name.
		public void SendMessage(string methodName, object value = null)
		{
			MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null)
			{
				method.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value });
			}
		}
	}

	public class Collider : Component
	{
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	public class WaitForSeconds
	{
		public WaitForSeconds(float seconds)
		{
		}
	}

	public class GUIStyle
	{
	}

	public class GUISkin : Object
	{
		public GUIStyle[] customStyles;
	}

	public class Texture2D : Object
	{
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public static class Screen
	{
		public static int width, height;
	}

	public static class Time
	{
		public static float timeScale = 1;
	}

	public static class Application
	{
		// The scene index that a script asked for; null while none is asked for.
		public static int? levelAsked;

		public static void LoadLevel(int index)
		{
			levelAsked = index;
		}
	}

	public enum KeyCode
	{
		Escape
	}

	public static class Input
	{
		// The key that is down in this frame, if any.
		public static KeyCode? keyDown;

		public static bool GetKeyDown(KeyCode key)
		{
			return keyDown == key;
		}
	}

	public static class GUI
	{
		// The click of this frame in screen pixels, until a button takes it.
		public static float[] click;
		public static List<Texture2D> drawn = new List<Texture2D>();

		public static bool Button(Rect position, string text, GUIStyle style)
		{
			if (click == null || click[0] < position.x || click[0] > position.x + position.width || click[1] < position.y || click[1] > position.y + position.height)
			{
				return false;
			}
			click = null;
			return true;
		}

		public static void DrawTexture(Rect position, Texture2D image)
		{
			drawn.Add(image);
		}
	}
}
