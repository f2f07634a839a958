/*
 * Stores 1 for Challenge or 0 for FreeMode in the Mode preference, then shows the loading image
 * and loads AnimalSelection after 1.3 seconds of scaled time. That delay only elapses because
 * Start sets timeScale to 1. Back returns to the main menu.
 */
using UnityEngine;
using System.Collections;

public class ModeSelection : MonoBehaviour {
	public GameObject loadingIMG;
	
	void Start()
	{
		Time.timeScale = 1;
		StaticVariables.IsPlayerDead = false;
	}
	IEnumerator Loading()
	{
		yield return new WaitForSeconds (1.3f);
		Application.LoadLevel ("AnimalSelection");
	}
	public void Challenge()
	{
		AudioScript.Instance.ButtonSound ();
		PlayerPrefs.SetInt(StaticVariables.Mode,1);
		loadingIMG.SetActive (true);
		StartCoroutine (Loading ());
	}
	public void FreeMode()
	{
		AudioScript.Instance.ButtonSound ();
		PlayerPrefs.SetInt(StaticVariables.Mode,0);
        loadingIMG.SetActive(true);
        StartCoroutine(Loading());
	}
	public void Back()
	{
		AudioScript.Instance.ButtonSound ();
		Application.LoadLevel ("MainMenuScene");
	}
	void Update () {
	}

}
