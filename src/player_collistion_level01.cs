/*
 * Ends a race level on car events and draws its pause, game-over and next-level panels.
 * OnTriggerExit and OnCollisionEnter disable the CarControllerV2 and set the gameover or nextlevel
 * flag, and OnGUI reads those flags on each GUI pass to pick a panel. Pausing sets Time.timeScale
 * to 0 inside OnGUI, while resuming only sets a flag that Update turns back into a time scale of
 * 1. Every button that loads a scene first restores the time scale, because the value is global
 * and carries into the next scene.
 */
using UnityEngine;
using System.Collections;

public class player_collistion_level01 : MonoBehaviour
{
	public GUISkin GUISkin;
	public GameObject start;
	public CarControllerV2 carcon;
	public Texture2D texMenu;
	public Texture2D GameOverMenu;
	public Texture2D NextLevelMenu;
	public Texture2D pauseMenu;
	public Texture2D texRestart;

	public bool gameover;
	public bool nextlevel;
	/// <summary>
	/// Counts exits from triggers tagged "Ending". Only the values 3 and 6 have any effect.
	/// </summary>
	public int counter;
	private int i;
	
	private bool pause;
	private bool resume;
	/// <summary>
	/// Each "Ending" exit adds one to counter. The third exit destroys start, and the sixth stops
	/// the car and shows the next-level panel. Because the checks use ==, exits after the sixth
	/// change nothing.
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
	/// Hitting an object tagged "Trafic" ends the run the same way a "Falling" exit does.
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
		// Time.timeScale survives scene loads, so a scene entered from a paused menu would
		// otherwise stay frozen.
		Time.timeScale = 1;
	}
	
	IEnumerator timer()
	{
		yield return new WaitForSeconds (9.3f);
	}
	
	void Update () 
	{
		// Update still runs while Time.timeScale is 0, so this is where a resume clicked in OnGUI
		// takes effect.
		if(resume==true)
		{
			Time.timeScale = 1;
			resume = false;
		}
		
		
		
		// Like the buttons, Escape resets the time scale before loading scene 1.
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
		// The pause button is drawn on every pass, over any panel. GUISkin.customStyles must hold
		// at least five entries, since indices 0 to 4 are used.
		if (GUI.Button(new Rect(Screen.width * 0.90f, Screen.height * 0.01f, Screen.width * 0.12f,Screen.height * 0.12f), string.Empty, GUISkin.customStyles[3]))// pause
		{
			Time.timeScale = 0; 
			pause = true;
		}
		
		if(gameover == true)
		{
			// Clearing pause on every pass keeps the pause panel from being drawn over this one.
			pause = false;
			GUI.DrawTexture(new Rect((Screen.width)*0.30f,(Screen.height)*0.15f,(Screen.width)*0.5f,(Screen.height)*0.6f) ,GameOverMenu);
			
			if (GUI.Button(new Rect((Screen.width )*0.40f,(Screen.height)*0.40f,(Screen.width)*0.15f,(Screen.height)*0.15f), string.Empty, GUISkin.customStyles[0]))// restart
			{
				Time.timeScale = 1; 
				Application.LoadLevel (2);
			}
			
			if (GUI.Button(new Rect((Screen.width )*0.55f,(Screen.height)*0.40f,(Screen.width)*0.15f,(Screen.height)*0.15f), string.Empty, GUISkin.customStyles[1]))// menu  
			{
				Time.timeScale = 1; 
				Application.LoadLevel (1);
			}
			
		}
		
		// The next-level button loads build index 3, and restart reloads index 2.
		if(nextlevel == true)
		{
			pause = false;
			GUI.DrawTexture(new Rect((Screen.width)*0.30f,(Screen.height)*0.15f,(Screen.width)*0.5f,(Screen.height)*0.6f) ,NextLevelMenu);
			
			if (GUI.Button(new Rect((Screen.width )*0.38f,(Screen.height)*0.40f,(Screen.width)*0.136f,(Screen.height)*0.15f), string.Empty, GUISkin.customStyles[0]))// restart
			{
				Time.timeScale = 1; 
				Application.LoadLevel (2);
			}
			
			if (GUI.Button(new Rect((Screen.width )*0.4825f,(Screen.height)*0.40f,(Screen.width)*0.136f,(Screen.height)*0.15f), string.Empty, GUISkin.customStyles[2]))// next level 
			{
				Time.timeScale = 1; 
				Application.LoadLevel (3);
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
				Application.LoadLevel (2);
			}
			
			if (GUI.Button(new Rect((Screen.width )*0.4825f,(Screen.height)*0.40f,(Screen.width)*0.136f,(Screen.height)*0.15f), string.Empty, GUISkin.customStyles[1]))// menu 
			{
				Time.timeScale = 1; 	
				Application.LoadLevel (1);
			}
			
			if (GUI.Button(new Rect((Screen.width )*0.585f,(Screen.height)*0.40f,(Screen.width)*0.136f,(Screen.height)*0.15f), string.Empty, GUISkin.customStyles[4]))// resume 
			{
				pause = false;
				resume = true;
			}
		}
	}
}
