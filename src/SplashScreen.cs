using UnityEngine;
using System.Collections;

public class SplashScreen : MonoBehaviour {

	// Use this for initialization
	void Start () {
				// Resets timeScale because other scenes set it to 0 on failure.
				Time.timeScale = 1f;
				PlayerPrefs.SetInt ("showsplashadd", 1);
				PlayerPrefs.SetInt ("levelselectionadd", 1);

				AdNetwork.loadAdNetwork ();
				StartCoroutine (SceneLoad ());
		}
	 IEnumerator SceneLoad()
	{
		// Waits 2 seconds of scaled time before loading the main menu.
		yield return new WaitForSeconds (2); 
		
		Application.LoadLevel ("MainMenuScene");
	}
	// Update is called once per frame
	void Update () {

	
	}
}
