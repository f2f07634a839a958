/*
 * Pause menu handlers. Each plays a click, then either loads the main menu, reloads the current
 * scene, or restores the in-game controls, sets timeScale back to 1 and hides the pause panel.
 */
using UnityEngine;

public class PauseMenuButtons : MonoBehaviour {
	public GameObject PauseObj;
	// Use this for initialization
	void Start () {
		StaticVariables.IsPlayerDead = false;

	}
	
	public void MainMenuPressed()
	{
		AudioScript.Instance.ButtonSound ();
		Application.LoadLevel ("MainMenuScene");	
	}
	public void RestartPressed()
	{
		AudioScript.Instance.ButtonSound ();
		PauseObj.SetActive (false);
		Application.LoadLevel (Application.loadedLevel);

	}
	public void ResumePressed()
	{
		AudioScript.Instance.ButtonSound ();
		GameManager.Instance.MiniMap.enabled = true;
		GameManager.Instance.JumpBtn.SetActive (true);
		GameManager.Instance.PauseButton.SetActive(true);
		GameManager.Instance.buttons.SetActive (true);
		PauseObj.SetActive (true);
		Time.timeScale = 1;
		PauseObj.SetActive (false);
		


    }
}
