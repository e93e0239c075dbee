/*
 * Runs the end conditions and menus for a level with the same flags and flow as
 * player_collistion_level01. Counted "Ending" exits, a "Falling" exit or a "Trafic" collision stop
 * the car, and OnGUI draws panels from the gameover, nextlevel and pause flags. Only the scene
 * indices differ: restart loads build index 3 and next level loads 4, while menu and Escape load
 * 1.
 */
using UnityEngine;
using System.Collections;

public class player_collistion_level02 : MonoBehaviour {
	
	public GameObject start;
	public GUISkin GUISkin;
	public CarControllerV2 carcon;
	
	public Texture2D texMenu;
	public Texture2D GameOverMenu;
	public Texture2D NextLevelMenu;
	public Texture2D pauseMenu;
	public Texture2D texRestart;

	
	/// <summary>
	/// These flags are set by a stop event and never cleared in this class, so only a scene load
	/// resets them.
	/// </summary>
	public bool gameover;
	public bool nextlevel;
	public int counter;
	private int i;

	private bool pause;
	private bool resume;

	/// <summary>
	/// With counter starting at 0, the third "Ending" exit destroys start and the sixth stops the
	/// car. A "Falling" exit can end the run at any count.
	/// </summary>
	void OnTriggerExit(Collider coll)
	{
		
		if(coll.gameObject.tag == "Ending" ) //ending
		{
			counter ++;
			if(counter == 3)		
			{
				Destroy(start);
			}
			if(counter==6)
			{
				carcon.enabled = false;
				nextlevel = true;
			}
			
		}
		
		if(coll.gameObject.tag == "Falling")
		{
			carcon.enabled = false;
			gameover = true;
		}
		
	}
	
	
	/// <summary>
	/// OnCollisionEnter fires only for non-trigger colliders, which is why traffic is checked here
	/// and not in OnTriggerExit.
	/// </summary>
	void OnCollisionEnter (Collision col)
	{
		if(col.gameObject.tag == "Trafic")
		{
			StartCoroutine(timer());
			carcon.enabled = false;	
			gameover = true;
		}
	}
	
	void Start ()
	{
		AdmobVNTIS_Interstitial._showInterstitialImmediately();
		// Reset because a previous scene may have been left with a time scale of 0.
		Time.timeScale = 1;	
	}
	
	IEnumerator timer()
	{
		yield return new WaitForSeconds (9.3f);
	}
	
	void Update () 
	{
		if(resume==true)
		{
			Time.timeScale = 1;
			resume = false;
		}
		
		// Like level one, Escape resets the time scale before loading scene 1.
		if (Input.GetKeyDown(KeyCode.Escape)) 
		{
			Time.timeScale=1;
			Application.LoadLevel (1);   
		}
		
		if(counter == 3)
		{
			i = counter;
			i = 1;
		}
	}
	void OnGUI()
	{
		// Clicking pause at any moment sets the time scale to 0, which freezes physics and
		// scaled-time waits such as WaitForSeconds.
		if (GUI.Button(new Rect(Screen.width * 0.90f, Screen.height * 0.01f, Screen.width * 0.12f,Screen.height * 0.12f), string.Empty, GUISkin.customStyles[3]))// pause
		{
			Time.timeScale = 0; 
			pause = true;
		}
		
		if(gameover == true)
		{
			pause = false;
			GUI.DrawTexture(new Rect((Screen.width)*0.30f,(Screen.height)*0.15f,(Screen.width)*0.5f,(Screen.height)*0.6f) ,GameOverMenu);
			
			if (GUI.Button(new Rect((Screen.width )*0.40f,(Screen.height)*0.40f,(Screen.width)*0.15f,(Screen.height)*0.15f), string.Empty, GUISkin.customStyles[0]))// restart
			{
				Time.timeScale = 1; 
				Application.LoadLevel (3);
			}
			
			if (GUI.Button(new Rect((Screen.width )*0.55f,(Screen.height)*0.40f,(Screen.width)*0.15f,(Screen.height)*0.15f), string.Empty, GUISkin.customStyles[1]))// menu  
			{
				Time.timeScale = 1; 
				Application.LoadLevel (1);
			}
			
		}
		
		if(nextlevel == true)
		{
			pause = false;
			// All panels share one rectangle spanning 30% to 80% of screen width and 15% to 75% of
			// height. On a 1000x500 screen, that is x 300 to 800 and y 75 to 375.
			GUI.DrawTexture(new Rect((Screen.width)*0.30f,(Screen.height)*0.15f,(Screen.width)*0.5f,(Screen.height)*0.6f) ,NextLevelMenu);
			
			if (GUI.Button(new Rect((Screen.width )*0.38f,(Screen.height)*0.40f,(Screen.width)*0.136f,(Screen.height)*0.15f), string.Empty, GUISkin.customStyles[0]))// restart
			{
				Time.timeScale = 1; 
				Application.LoadLevel (3);
			}
			
			if (GUI.Button(new Rect((Screen.width )*0.4825f,(Screen.height)*0.40f,(Screen.width)*0.136f,(Screen.height)*0.15f), string.Empty, GUISkin.customStyles[2]))// next level 
			{
				Time.timeScale = 1; 
				Application.LoadLevel (4);
			}
			
			if (GUI.Button(new Rect((Screen.width )*0.585f,(Screen.height)*0.40f,(Screen.width)*0.136f,(Screen.height)*0.15f), string.Empty, GUISkin.customStyles[1]))// menu 
			{
				Time.timeScale = 1; 	
				Application.LoadLevel (1);
			}
		}
		
		if(pause == true)
		{
			GUI.DrawTexture(new Rect((Screen.width)*0.30f,(Screen.height)*0.15f,(Screen.width)*0.5f,(Screen.height)*0.6f) ,pauseMenu);
			
			if (GUI.Button(new Rect((Screen.width )*0.38f,(Screen.height)*0.40f,(Screen.width)*0.136f,(Screen.height)*0.15f), string.Empty, GUISkin.customStyles[0]))// restart
			{
				Time.timeScale = 1; 
				Application.LoadLevel (3);
			}
			
			if (GUI.Button(new Rect((Screen.width )*0.4825f,(Screen.height)*0.40f,(Screen.width)*0.136f,(Screen.height)*0.15f), string.Empty, GUISkin.customStyles[1]))// menu 
			{
				Time.timeScale = 1; 	
				Application.LoadLevel (1);
			}
			
			// Resume only clears pause and sets a flag, and the time scale returns to 1 in the
			// next Update.
			if (GUI.Button(new Rect((Screen.width )*0.585f,(Screen.height)*0.40f,(Screen.width)*0.136f,(Screen.height)*0.15f), string.Empty, GUISkin.customStyles[4]))// resume 
			{
				pause = false;
				resume = true;
			}
		}
	}
}
