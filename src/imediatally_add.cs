/*
 * Calls AdmobVNTIS_Interstitial._showInterstitialImmediately once, when this component starts.
 */
using UnityEngine;

public class imediatally_add : MonoBehaviour 
{
	void Start () 
	{
		AdmobVNTIS_Interstitial._showInterstitialImmediately();
	}
	
	
	void Update () 
	{
		
	}
}
