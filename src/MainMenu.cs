/*
 * Runs the title screen. Start shows one of two startup ads depending on the showsplashadd
 * preference, then resets it to 0. It also resets time and the player-dead flag, and seeds each
 * animal's progress preference to 1 when it is missing. The buttons play a click, then open the
 * rate or more-apps link, or show the loading image and load ModeSelection one second later.
 */
using UnityEngine;
using System.Collections;

public class MainMenu : MonoBehaviour {
	public GameObject loadingIMg;
	void Start()
	{
		// A missing key reads as 0, so only a stored 1 shows the splash.
		if (PlayerPrefs.GetInt ("showsplashadd") == 1)
		{
			GameObject.Find ("StartAppCaller").GetComponent<StartAppShowScript> ().ShowSplash (); 
		} 

		if(PlayerPrefs.GetInt("showsplashadd") == 0)
		{
			GameObject.Find("AddCaller").GetComponent<AddCall>().ShowunityVideo();
		}

		PlayerPrefs.SetInt ("showsplashadd" , 0);
		
		Time.timeScale = 1;
		StaticVariables.IsPlayerDead = false;
		// A stored 1 marks level 1 unlocked, matching the next-level numbers Lion_Manager saves.
		if (!PlayerPrefs.HasKey (StaticVariables.CheetahPrefs)) {
			PlayerPrefs.SetInt (StaticVariables.CheetahPrefs, 1);
		}
				
		if (!PlayerPrefs.HasKey (StaticVariables.LionPrefs)) {
			PlayerPrefs.SetInt (StaticVariables.LionPrefs, 1);
		}
		if (!PlayerPrefs.HasKey (StaticVariables.DinoPrefs)) {
			PlayerPrefs.SetInt (StaticVariables.DinoPrefs, 1);
		}
		if (!PlayerPrefs.HasKey (StaticVariables.DogPrefs)) {
			PlayerPrefs.SetInt (StaticVariables.DogPrefs, 1);
		}
		if (!PlayerPrefs.HasKey (StaticVariables.LionPrefs)) {
			PlayerPrefs.SetInt (StaticVariables.LionPrefs, 1);
		}
		if (!PlayerPrefs.HasKey (StaticVariables.HorsePrefs)) {
			PlayerPrefs.SetInt (StaticVariables.HorsePrefs, 1);
		}



	}
	IEnumerator Loading()
	{
		yield return new WaitForSeconds (1f);
		Application.LoadLevel ("ModeSelection");
	}
	public void PlayGame()
	{
		AudioScript.Instance.ButtonSound ();
		loadingIMg.SetActive (true);
		StartCoroutine (Loading ());
	}
	public void RateGame()
	{

		AudioScript.Instance.ButtonSound ();
		Application.OpenURL (AdNetwork.rateUsLink ());
	}
	public void MoreApps()
	{
		AudioScript.Instance.ButtonSound ();
		Application.OpenURL (AdNetwork.moreAppsLink ());
	}
	void Update ()
	{
	
	}
}
