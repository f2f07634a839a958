/*
 * Runs the animal-picking screen: StaticVariables.AnimalId chooses which of five spots the Main
 * Camera glides toward, the forward and back buttons step that id, and selecting an animal shows
 * the loading image and then loads a scene picked by the saved Mode value.
 */
using UnityEngine;
using System.Collections;

public class AnimalSelection : MonoBehaviour {

	public GameObject SelectionButton;
	public GameObject FarwardBtn;
	public GameObject BackwardBtn;
	public GameObject FreeMode;
	public GameObject ChallengeMode;
	public GameObject LoadingImg;

	void Start () 
	{
		// Resets the time scale so the WaitForSeconds in Loading, which counts scaled time, can
		// finish even if an earlier scene paused the game.
		Time.timeScale = 1;
		StaticVariables.IsPlayerDead = false;

		// A saved Mode other than 0 or 1 activates neither panel.
		if (PlayerPrefs.GetInt (StaticVariables.Mode) == 1)
		{
			ChallengeMode.SetActive (true);		
		}

		if (PlayerPrefs.GetInt (StaticVariables.Mode) == 0) 
		{
			FreeMode.SetActive (true);
		}
	}

	IEnumerator Loading()
	{
		// Mode 1 leads to LevelSelection and mode 0 to ChallengeMode; any other value loads
		// nothing.
		yield return new WaitForSeconds (1.2f);

		if (PlayerPrefs.GetInt (StaticVariables.Mode) == 1) 
		{
			Application.LoadLevel ("LevelSelection");
		}

		if (PlayerPrefs.GetInt (StaticVariables.Mode) == 0) 
		{
			Application.LoadLevel ("ChallengeMode");
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Each frame the camera closes Time.deltaTime of the remaining gap to the current id's
		// spot, so it eases in without quite arriving; at 60 fps that is about 1.7% per frame. Ids
		// 1 and 5 hide the button that would step past the ends, and ids outside 1 to 5 change
		// nothing.
		if (StaticVariables.AnimalId == 1) 
		{
			BackwardBtn.SetActive (false);
			FarwardBtn.SetActive(true);
			GameObject.Find ("Main Camera").transform.localPosition = Vector3.Lerp (GameObject.Find ("Main Camera").transform.localPosition, new Vector3(-589f , 1.56f,-198f), Time.deltaTime); 

		}

		if (StaticVariables.AnimalId == 2) 
		{
			BackwardBtn.SetActive (true);
			FarwardBtn.SetActive(true);
			GameObject.Find ("Main Camera").transform.localPosition = Vector3.Lerp (GameObject.Find ("Main Camera").transform.localPosition, new Vector3(-576.55f , 1.56f,-198f), Time.deltaTime); 

		}

		if (StaticVariables.AnimalId == 3) 
		{
			BackwardBtn.SetActive (true);
			FarwardBtn.SetActive(true);
			GameObject.Find ("Main Camera").transform.localPosition = Vector3.Lerp (GameObject.Find ("Main Camera").transform.localPosition, new Vector3(-561.46f , 1.56f,-198f), Time.deltaTime); 

		}

		if (StaticVariables.AnimalId == 4) 
		{
			BackwardBtn.SetActive (true);
			FarwardBtn.SetActive(true);
			GameObject.Find ("Main Camera").transform.localPosition = Vector3.Lerp (GameObject.Find ("Main Camera").transform.localPosition, new Vector3(-545.4f , 1.56f,-198f), Time.deltaTime); 

		}

		if (StaticVariables.AnimalId == 5) 
		{
			BackwardBtn.SetActive (true);
			FarwardBtn.SetActive(false);
			GameObject.Find ("Main Camera").transform.localPosition = Vector3.Lerp (GameObject.Find ("Main Camera").transform.localPosition, new Vector3(-530.22f , 1.56f,-198f), Time.deltaTime); 

		}
	}

	public void BackwardPressed()
	{
		AudioScript.Instance.ButtonSound ();
		StaticVariables.AnimalId --;
	}

	public void FarwardPressed()
	{
		AudioScript.Instance.ButtonSound ();
		StaticVariables.AnimalId ++;
	}

	public void backbutton()
	{
		AudioScript.Instance.ButtonSound ();
		Application.LoadLevel ("ModeSelection");

	}

	public void AnimalSlect()
	{
		// Only Mode 0 or 1 starts the loading; any other value leaves this button doing nothing.
		if (PlayerPrefs.GetInt (StaticVariables.Mode) == 1) 
		{
			AudioScript.Instance.ButtonSound ();
			LoadingImg.SetActive (true);
			StartCoroutine (Loading ());
		}

		if (PlayerPrefs.GetInt (StaticVariables.Mode) == 0) 
		{
			AudioScript.Instance.ButtonSound ();
			LoadingImg.SetActive (true);
			StartCoroutine (Loading ());
		}
	}

}
