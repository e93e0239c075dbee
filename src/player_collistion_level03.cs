/*
 * Handles the end conditions and menus for a level with the same flag-driven flow as the other
 * player_collistion classes. It differs in two ways. No trigger tagged "Falling" is checked, so
 * only a "Trafic" collision gives game over. The third "Ending" exit also destroys stoper1 along
 * with start. Restart loads build index 4 and the next-level button loads index 2, while menu and
 * Escape load 1.
 */
using UnityEngine;
using System.Collections;

public class player_collistion_level03 : MonoBehaviour 
{
	public GUISkin GUISkin;
	public CarControllerV2 carcon;
	public GameObject start;
	/// <summary>
	/// Removed together with start on the third "Ending" exit.
	/// </summary>
	public GameObject stoper1;
	public Texture2D texMenu;
	public Texture2D GameOverMenu;
	public Texture2D NextLevelMenu;
	public Texture2D texRestart;
	public bool gameover;
	public bool nextlevel;
	public int counter;
	private int i;
	public Texture2D pauseMenu;
	
	private bool pause;
	private bool resume;
	
	/// <summary>
	/// counter only grows, so each == check fires at most once: 3 destroys the two objects, and 6
	/// stops the car.
	/// </summary>
	void OnTriggerExit(Collider coll)
	{
		
		if(coll.gameObject.tag == "Ending" ) //ending
		{
			counter ++;
			if(counter == 3)		
			{
				Destroy(start);
				Destroy(stoper1);
			}
			if(counter==6)
			{
				carcon.enabled = false;
				nextlevel = true;
			}
			
		}
		
	}
	
	
	void OnCollisionEnter (Collision col)
	{
		if(col.gameObject.tag == "Trafic")
		{
			StartCoroutine(timer());
			// Setting gameover here makes the game-over panel appear on the next OnGUI pass.
			carcon.enabled = false;
			gameover = true;
		}
	}
	
	void Start () 
	{
		AdmobVNTIS_Interstitial._showInterstitialImmediately();
		// Restored here because the time scale persists across scene loads.
		Time.timeScale = 1;
	}
	
	IEnumerator timer()
	{
		yield return new WaitForSeconds (9.3f);
	}
	
	void Update () 
	{
		// This runs even at a time scale of 0, so a resume clicked in OnGUI takes effect on the
		// following frame.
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
		// customStyles[3] styles the pause button, and it is drawn over every panel.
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
				Application.LoadLevel (4);
			}
			
			if (GUI.Button(new Rect((Screen.width )*0.55f,(Screen.height)*0.40f,(Screen.width)*0.15f,(Screen.height)*0.15f), string.Empty, GUISkin.customStyles[1]))// menu  
			{
				Time.timeScale = 1; 
				Application.LoadLevel (1);
			}
			
		}
		
		// This branch is drawn after the game-over branch, so if both flags were set this panel
		// would lie on top.
		if(nextlevel == true)
		{
			pause = false;
			GUI.DrawTexture(new Rect((Screen.width)*0.30f,(Screen.height)*0.15f,(Screen.width)*0.5f,(Screen.height)*0.6f) ,NextLevelMenu);
			
			if (GUI.Button(new Rect((Screen.width )*0.38f,(Screen.height)*0.40f,(Screen.width)*0.136f,(Screen.height)*0.15f), string.Empty, GUISkin.customStyles[0]))// restart
			{
				Time.timeScale = 1; 
				Application.LoadLevel (4);
			}
			
			if (GUI.Button(new Rect((Screen.width )*0.4825f,(Screen.height)*0.40f,(Screen.width)*0.136f,(Screen.height)*0.15f), string.Empty, GUISkin.customStyles[2]))// next level 
			{
				Time.timeScale = 1; 
				Application.LoadLevel (2);
			}
			
			if (GUI.Button(new Rect((Screen.width )*0.585f,(Screen.height)*0.40f,(Screen.width)*0.136f,(Screen.height)*0.15f), string.Empty, GUISkin.customStyles[1]))// menu 
			{
				Time.timeScale = 1; 	
				Application.LoadLevel (1);
			}
		}
		
		// The pause panel is drawn last, but the gameover and nextlevel branches clear pause
		// earlier in the same pass, so it shows only during play.
		if(pause == true)
		{
			GUI.DrawTexture(new Rect((Screen.width)*0.30f,(Screen.height)*0.15f,(Screen.width)*0.5f,(Screen.height)*0.6f) ,pauseMenu);
			
			if (GUI.Button(new Rect((Screen.width )*0.38f,(Screen.height)*0.40f,(Screen.width)*0.136f,(Screen.height)*0.15f), string.Empty, GUISkin.customStyles[0]))// restart
			{
				Time.timeScale = 1; 
				Application.LoadLevel (4);
			}
			
			if (GUI.Button(new Rect((Screen.width )*0.4825f,(Screen.height)*0.40f,(Screen.width)*0.136f,(Screen.height)*0.15f), string.Empty, GUISkin.customStyles[1]))// menu 
			{
				Time.timeScale = 1; 	
				Application.LoadLevel (1);
			}
			
			// Resume only sets a flag here, and the time scale of 1 is applied in Update.
			if (GUI.Button(new Rect((Screen.width )*0.585f,(Screen.height)*0.40f,(Screen.width)*0.136f,(Screen.height)*0.15f), string.Empty, GUISkin.customStyles[4]))// resume 
			{
				pause = false;
				resume = true;
			}
		}
	}
}
