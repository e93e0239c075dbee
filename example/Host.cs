// The start: plays the engine's part for one scene. `dotnet run --project example -- SCRIPT EVENT...`
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Host
{
	// Builds the script as its scene would, with a blank stand-in named after each object field, and sends Start.
	public static MonoBehaviour BuildScene(string script)
	{
		// The type is looked up in the assembly holding CarControllerV2, with throwOnError set, so
		// an unknown script name throws instead of yielding null.
		MonoBehaviour behaviour = (MonoBehaviour)Activator.CreateInstance(typeof(CarControllerV2).Assembly.GetType(script, true));
		// DeclaredOnly leaves out the fields inherited from MonoBehaviour, such as name, destroyed
		// and enabled, so only the script's own fields are filled.
		foreach (FieldInfo field in behaviour.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
		{
			// Only engine-object fields get a blank, and value fields such as counters keep their
			// defaults.
			if (typeof(UnityEngine.Object).IsAssignableFrom(field.FieldType))
			{
				UnityEngine.Object blank = (UnityEngine.Object)Activator.CreateInstance(field.FieldType);
				// Describe and the tests report destroyed and drawn objects by this name.
				blank.name = field.Name;
				if (blank is GUISkin skin)
				{
					// With five empty styles, a lookup of customStyles at any index from 0 to 4
					// finds a style instead of null or an out-of-range error.
					skin.customStyles = new[] { new GUIStyle(), new GUIStyle(), new GUIStyle(), new GUIStyle(), new GUIStyle() };
				}
				field.SetValue(behaviour, blank);
			}
		}
		// PlayFrame scales click fractions against this size, so click:0.5,0.5 becomes pixel
		// 400,300.
		Screen.width = 800;
		Screen.height = 600;
		// Reset because the value is static and would otherwise carry over from a previous scene
		// in the same process.
		Application.levelAsked = null;
		// Start is sent last so that it sees every blank already in place.
		behaviour.SendMessage("Start");
		return behaviour;
	}

	// Plays one frame: the event (ending, falling, trafic, escape, click:X,Y or frame), then Update and OnGUI.
	public static void PlayFrame(MonoBehaviour script, string evt)
	{
		// Each frame starts with no drawing, click or key, so nothing from the previous frame
		// leaks in.
		GUI.drawn.Clear();
		GUI.click = null;
		Input.keyDown = null;
		if (evt == "ending" || evt == "falling")
		{
			script.SendMessage("OnTriggerExit", new Collider { gameObject = new GameObject { tag = evt == "ending" ? "Ending" : "Falling" } });
		}
		else if (evt == "trafic")
		{
			script.SendMessage("OnCollisionEnter", new Collision { gameObject = new GameObject { tag = "Trafic" } });
		}
		else if (evt == "escape")
		{
			Input.keyDown = KeyCode.Escape;
		}
		else if (evt.StartsWith("click:"))
		{
			float[] at = evt.Substring(6).Split(',').Select(part => float.Parse(part, CultureInfo.InvariantCulture)).ToArray();
			// A frame that is neither a named event nor a click, such as "frame", only runs Update
			// and OnGUI.
			GUI.click = new[] { at[0] * Screen.width, at[1] * Screen.height };
		}
		// Update runs before OnGUI, so a change made in Update is drawn in the same frame.
		script.SendMessage("Update");
		script.SendMessage("OnGUI");
	}

	/// <summary>
	/// A car field shows its enabled state, any other destroyed engine object is listed by name,
	/// and each plain field is printed with its value.
	/// </summary>
	static string Describe(MonoBehaviour script)
	{
		List<string> parts = new List<string>();
		List<string> destroyed = new List<string>();
		foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
		{
			object value = field.GetValue(script);
			if (value is CarControllerV2 car)
			{
				parts.Add(field.Name + "=" + (car.enabled ? "enabled" : "disabled"));
			}
			else if (value is UnityEngine.Object obj)
			{
				if (obj.destroyed)
				{
					destroyed.Add(obj.name);
				}
			}
			else
			{
				parts.Add(field.Name + "=" + value);
			}
		}
		parts.Add("destroyed=[" + string.Join(",", destroyed) + "]");
		parts.Add("drawn=[" + string.Join(",", GUI.drawn.Select(texture => texture.name)) + "]");
		parts.Add("timeScale=" + Time.timeScale.ToString(CultureInfo.InvariantCulture));
		parts.Add("ads=" + AdmobVNTIS_Interstitial.shown);
		return string.Join(" ", parts);
	}

	static void Main(string[] args)
	{
		MonoBehaviour script = BuildScene(args[0]);
		Console.WriteLine("start: " + Describe(script));
		foreach (string evt in args.Skip(1))
		{
			PlayFrame(script, evt);
			Console.WriteLine(evt + ": " + Describe(script));
			// The loop stops at the first frame that asks for a scene.
			if (Application.levelAsked != null)
			{
				Console.WriteLine("scene " + Application.levelAsked + " loaded");
				return;
			}
		}
	}
}
