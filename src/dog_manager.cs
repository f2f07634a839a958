/*
 * Runs the dog levels. Start clears the shared StaticVariables flags, frames the SmoothFollowOld
 * camera on the level's focus object and activates that level's root object. After three seconds
 * it shows the objective panel with an OK button. CameraToPlayer is the OK handler: it hides the
 * panel, starts the level's movers and moves the camera onto the chosen animal, but only for
 * AnimalId 5. Each frame, Update tests the current LevelCount's win condition and then the
 * time-out; either outcome shows a result panel, and a win also saves progress, before time
 * freezes half a second later. The win inputs are the public flags, Score (through ThiefScoring)
 * and GameManager.hunterScore.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// The public GameObject fields are scene references set in the inspector. Instance expects this
/// component on the object named "Main Camera".
/// </summary>
public class dog_manager : MonoBehaviour
{
	//Navigation toward bag from nearby towers
    public GameObject Level2Destination;
    public GameObject Level2firstPointer;
    public GameObject Level2FirstArrow;
    public GameObject ParkingPlace;

	public GameObject DogArrow;
	public DogLookAtScript DogLookAt;
	public Camera MainCamera;
	public GameObject[] ObjectivesDog;		//Objective of dog levels TextUI

	//Variable which hint dog about bag place
	public bool IsBagAtDestination;
	public bool IsBomFound;
	public bool IsManKilled;
	/// <summary>
	/// CameraToPlayer sets this. Start reads it for levels 1 and 4 to decide whether to halt their
	/// walkers and play Idle.
	/// </summary>
	public bool IsAnimationWalkPlayed;

	public GameObject Thief;//thief model
	public GameObject menNDwomen;	// Men and women gameobject parent which is used as Target by camera
	public GameObject OkDogBtn;		//Okay After getting objective shown in TextUI
	public GameObject ThiefTexture;	//Texture member for Scoreboard
	
	public GameObject Level1;		//According level selected enable their grand parent
	public GameObject Level2;
	public GameObject Level3;	
	public GameObject Level4;
	public GameObject level5;
	
	public GameObject Bag;			//Bag representation in Level2
	public GameObject BagDestination;
	public GameObject Pointer;
	public GameObject ParkingGlow;	
	public GameObject BagPos;		//according dog/animal position bag y axis put
	public GameObject Bomb;	
	public GameObject LionsLevel;

	public GameObject DogSphere;
	/// <summary>
	/// Counts catches through ThiefScoring; level 1 is won when it equals exactly 1.
	/// </summary>
	int Score = 0;

	public static dog_manager instance;
    /// <summary>
    /// Resolves lazily on first access by finding the object named "Main Camera". If no such object
    /// exists, GameObject.Find returns null and the GetComponent call throws a
    /// NullReferenceException.
    /// </summary>
    public static dog_manager Instance
	{
		get {
        	if(instance==null)
        	{
				instance=GameObject.Find("Main Camera").GetComponent<dog_manager>();
        	}
        	return instance;
    	}
	}
	
	public GameObject level1hunter;

	public Text ScoreThief;				// GameUI score of dogs
    // Use this for initialization
    void Start()
    {
		// These statics outlive the scene, so a flag left set by a previous run would block this
		// run's win and time-out checks.
		StaticVariables.IsLevelCompleted=false;
		StaticVariables.IsGameOver=false;
		// Undoes the freeze that timeScaleEnd leaves behind. At timeScale 0, the scaled
		// WaitForSeconds in ObjectiveCheck would never finish.
		Time.timeScale=1;
		StaticVariables.IsPlayerDead=false;
		StaticVariables.IshitBAg=false;
		ObjectToView();

		LionsLevel.SetActive(false);
		

		StartCoroutine(ObjectiveCheck(3f));

		// Levels 1 to 4 get 180 seconds and activate their own root object. Levels 1 and 4 also
		// halt their walkers on Idle until CameraToPlayer starts them.
		if(StaticVariables.LevelCount==1&&!IsAnimationWalkPlayed)
		{
			StaticVariables.TimeForWave=180;
			level1hunter.SetActive(false);
			Level1.SetActive(true);
			Thief.GetComponentInParent<hoMove>().Stop();
			Thief.GetComponentInParent<Animation>().animation.Play("Idle");
		}
		if(StaticVariables.LevelCount==2)
		{
			StaticVariables.TimeForWave=180;
			level1hunter.SetActive(false);
			Level2.SetActive(true);
			ParkingPlace.SetActive(false);
		}
		if(StaticVariables.LevelCount==3)
		{
			StaticVariables.TimeForWave=180;
			level1hunter.SetActive(false);
			Level3.SetActive(true);
		}
		if(StaticVariables.LevelCount==4&&!IsAnimationWalkPlayed)
		{
			StaticVariables.TimeForWave=180;
			level1hunter.SetActive(false);
			Level4.SetActive(true);
			menNDwomen.GetComponentInParent<hoMove>().Stop();
			menNDwomen.GetComponentInParent<Animation>().animation.Play("Idle");
		}

		if(StaticVariables.LevelCount==5)
		{
			// Level 5 gets 300 seconds, hides DogArrow and activates no level root here.
			StaticVariables.TimeForWave=300;
			DogArrow.SetActive(false);
		}

		
    }

	//Increment score if thief is catched
	public void ThiefScoring()
	{
		// No cap is applied. For example, with maxThief 1 the first catch shows "1/1".
		Score++;
		ScoreThief.text=Score+"/"+StaticVariables.maxThief;
	}
		


	//Sets distance, height and target of the camera for the selected level
	public void ObjectToView()
	{
		if(StaticVariables.LevelCount==1)
		{
			MainCamera.GetComponent<SmoothFollowOld>().distance=2.48f;
			MainCamera.GetComponent<SmoothFollowOld>().height=0.67f;
			MainCamera.GetComponent<SmoothFollowOld>().target=Thief.transform;
		}
		if(StaticVariables.LevelCount==2)
		{
			MainCamera.GetComponent<SmoothFollowOld>().distance=2.17f;
			MainCamera.GetComponent<SmoothFollowOld>().height=0.67f;
			// Only levels 2 to 4 set FirstHeightVal, so levels 1 and 5 keep whatever value the
			// component already had.
			MainCamera.GetComponent<SmoothFollowOld>().FirstHeightVal=-0.4f;
			MainCamera.GetComponent<SmoothFollowOld>().target=Bag.transform;
		}
		if(StaticVariables.LevelCount==3)
		{
			MainCamera.GetComponent<SmoothFollowOld>().distance=3.33f;
			MainCamera.GetComponent<SmoothFollowOld>().height=0.67f;
			MainCamera.GetComponent<SmoothFollowOld>().FirstHeightVal=0.04f;
			MainCamera.GetComponent<SmoothFollowOld>().target=Bomb.transform;
		}
		if(StaticVariables.LevelCount==4)
		{
			MainCamera.GetComponent<SmoothFollowOld>().distance=1.75f;
			MainCamera.GetComponent<SmoothFollowOld>().height=0.67f;
			MainCamera.GetComponent<SmoothFollowOld>().FirstHeightVal=0.67f;
			MainCamera.GetComponent<SmoothFollowOld>().target=menNDwomen.transform;
		}
		if(StaticVariables.LevelCount==5)
		{
			// This branch reads SmoothFollowOld from this component's own object rather than from
			// MainCamera.
			GetComponent<SmoothFollowOld>().distance=2.48f;
			GetComponent<SmoothFollowOld>().height=0.67f;
			GetComponent<SmoothFollowOld>().target=GameManager.Instance.hunter.transform;
		}
	}
	
	//Wait to show dog objective
	IEnumerator ObjectiveCheck(float t)
	{
		yield return new WaitForSeconds(t);

	 	// The panel index is LevelCount minus one, so level 3 shows ObjectivesDog[2]. A LevelCount
	 	// outside 1 to 5 shows nothing. Index 5 is kept for the level 2 follow-up panel.
	 	if(StaticVariables.LevelCount==1)
		{
			ObjectivesDog[0].SetActive(true);
			GameManager.Instance.objectice_Image.SetActive(true);
			OkDogBtn.SetActive(true);
		}
		if(StaticVariables.LevelCount==2)
		{
			ObjectivesDog[1].SetActive(true);
			GameManager.Instance.objectice_Image.SetActive(true);
			OkDogBtn.SetActive(true);
			
		}
		if(StaticVariables.LevelCount==3)
		{
			ObjectivesDog[2].SetActive(true);
			GameManager.Instance.objectice_Image.SetActive(true);
			OkDogBtn.SetActive(true);
		}

		if(StaticVariables.LevelCount==4)
		{
			ObjectivesDog[3].SetActive(true);
			GameManager.Instance.objectice_Image.SetActive(true);
			OkDogBtn.SetActive(true);
		}
		if(StaticVariables.LevelCount==5)
		{
			ObjectivesDog[4].SetActive(true);
			GameManager.Instance.objectice_Image.SetActive(true);
			OkDogBtn.SetActive(true);
		}
		
	}
	//Control objective of dog
	public void ControlInActive()
	{
		GameManager.Instance.objectice_Image.SetActive(false);
		OkDogBtn.SetActive(false);
		// Uses the same LevelCount minus one index as ObjectiveCheck. A LevelCount outside the
		// array's range throws an IndexOutOfRangeException.
		ObjectivesDog[StaticVariables.LevelCount-1].SetActive(false);
	}
	


	//After the objective is confirmed the camera turns around to the player 
	public void CameraToPlayer()
	{
		AudioScript.Instance.ButtonSound();
		ControlInActive();
		GameManager.Instance.buttons.SetActive(true);
		
		IsAnimationWalkPlayed=true;
		
		// Only AnimalId 5 has a case. Any other id just closes the panel and shows the buttons.
		switch(StaticVariables.AnimalId)
		{

		
		case 5:
		
			if(StaticVariables.LevelCount==1)
			{
				StaticVariables.TimeForWave=180;
				// Sets the target to 1 so the score text matches the Score equals 1 win rule in
				// CompletionLevelOfDog.
				StaticVariables.maxThief=1;
				ScoreThief.text=Score+"/"+StaticVariables.maxThief;
				ThiefTexture.SetActive(true);
				Thief.GetComponentInParent<hoMove>().StartMove();
				Thief.GetComponentInParent<Animation>().animation.Play("Walk");
			}
			if(StaticVariables.LevelCount==2)
			{
				StaticVariables.TimeForWave=180;
			}
			if(StaticVariables.LevelCount==3)
			{
				StaticVariables.TimeForWave=180;
			}
			if(StaticVariables.LevelCount==4)
			{
				StaticVariables.TimeForWave=180;
				// Reactivates level 4's root, then starts the crowd walking that Start left on
				// Idle.
				Level4.SetActive(true);
				menNDwomen.GetComponentInParent<hoMove>().StartMove();
				menNDwomen.GetComponentInParent<Animation>().animation.Play("Walk");
			}
			
			if(StaticVariables.LevelCount==5)
			{
				StaticVariables.TimeForWave=300;
				// CompletionLevelOfDog wins level 5 when GameManager.hunterScore reaches exactly
				// 5.
				StaticVariables.maxHunter=5;
				GameManager.Instance.SetPointsDeathsHunts();
				GameManager.Instance.helth_bar.SetActive(true);
				Lion_Manager.Instance.hunterTxt.gameObject.SetActive(true);
				// Runs four rounds, j from 0 to 3. Each round claims one free Position and marks
				// it occupied, so no two hunters share a slot. With only three free slots, the
				// fourth round spawns nothing.
				for(int j=0; j<=3; j++)
				{
					// Random.Range with int bounds excludes the max, and the loop goes through
					// every entry of Positions once, from that random one on.
					int first=Random.Range(0,GameManager.Instance.Positions.Length);
					for(int i=0; i<GameManager.Instance.Positions.Length;i++)
					{
						int a=(first+i)%GameManager.Instance.Positions.Length;
					
						// Takes the first free slot found; only if every slot is occupied does
						// that round spawn nothing.
						if(!GameManager.Instance.Positions[a].GetComponent<Position_Status>().IsAlreadyOccupied)
						{
							GameObject Go=(GameObject)Instantiate(GameManager.Instance.hunterToinstantiate,GameManager.Instance.Positions[a].transform.position,Quaternion.identity)as GameObject;
							GameManager.Instance.Positions[a].GetComponent<Position_Status>().IsAlreadyOccupied=true;
							break;			
						}
						
					}
				}
			}
		
			// This shared setup runs for every level once its own block is done.
			GameManager.Instance.TimeBar.SetActive(true);
			DogSphere.SetActive(true);
			GameManager.Instance.JumpBtn.SetActive(true);
			GameManager.Instance.PauseButton.SetActive(true);
			GameManager.Instance.timeTxt.SetActive(true);
			// Indexed by AnimalId minus one, which is 4 here because only id 5 reaches this line.
			MainCamera.GetComponent<SmoothFollowOld>().target=GameManager.Instance.targetPositions[StaticVariables.AnimalId-1].transform;
			MainCamera.GetComponent<SmoothFollowOld>().distance=3.12f;
			MainCamera.GetComponent<SmoothFollowOld>().height=3.67f;
			MainCamera.GetComponent<SmoothFollowOld>().FirstHeightVal=+0.15f;
			GameManager.Instance.Animals[StaticVariables.AnimalId-1].SetActive(true);
			GameManager.Instance.All_characters.gameObject.SetActive(true);
			break;
            
		}
	}
	

	void Update()
	{
		// Win check runs before the timeout check; a win sets IsLevelCompleted, which keeps the
		// timeout block from firing afterward.
		CompletionLevelOfDog();

		// Fires once time drops under one second, and only once, because it sets IsGameOver. A win
		// that lands between 0.05 and 1 second is still taken, since CompletionLevelOfDog runs
		// first in the same frame.
		if(StaticVariables.TimeForWave<1&&!StaticVariables.IsGameOver&&!StaticVariables.IsLevelCompleted)
		{		
			StaticVariables.IsGameOver=true;
			GameManager.Instance.objectice_Image.SetActive(true);
			GameManager.Instance.LevelFail.SetActive(true);
			GameManager.Instance.okFail.SetActive(true);
			// Hides the play controls and pause, leaving only the fail panel, its OK and restart
			// as input.
			GameManager.Instance.buttons.SetActive(false);	
			GameManager.Instance.RestartBtn.SetActive(true);	
			GameManager.Instance.PauseButton.SetActive(false);	
			AdMob.showInterstitial();
			StartCoroutine(timeScaleEnd());
		}
	}


	//show level completed of dog
	public void CompletionLevelOfDog()
	{
		// Each level wins only once (IsLevelCompleted) and only while more than 0.05 seconds
		// remain, before a time-out (IsGameOver).
		if(StaticVariables.IsGameOver) return;
		// All five branches set IsLevelCompleted first, so later frames skip them. Each branch
		// shows the LevelCompletionText entry at LevelCount minus one, e.g. level 2 uses entry 1.
		if(StaticVariables.LevelCount==1&&StaticVariables.TimeForWave>0.05f&&Score==1&&!StaticVariables.IsLevelCompleted)
		{
			StaticVariables.IsLevelCompleted=true;
			GameManager.Instance.PauseButton.SetActive(false);
			GameManager.Instance.objectice_Image.SetActive(true);
			GameManager.Instance.LevelCompletionText[0].SetActive(true);
			GameManager.Instance.OkBynCompleteLevel.SetActive(true);
			GameManager.Instance.buttons.SetActive(false);	
			GameManager.Instance.JumpBtn.SetActive(false);
			// Stores the next level number as unlocked progress: clearing level N saves N+1, e.g.
			// level 1 saves 2, unless a higher level is saved already.
			PlayerPrefs.SetInt(StaticVariables.DogPrefs,Mathf.Max(2,PlayerPrefs.GetInt(StaticVariables.DogPrefs)));
			AdMob.showInterstitial();
			StartCoroutine(timeScaleEnd());


		}
		// Level 2 is won by IsBagAtDestination.
		if(StaticVariables.LevelCount==2&&StaticVariables.TimeForWave>0.05f&&IsBagAtDestination&&!StaticVariables.IsLevelCompleted)
		{
			StaticVariables.IsLevelCompleted=true;
			GameManager.Instance.PauseButton.SetActive(false);
			GameManager.Instance.objectice_Image.SetActive(true);
			GameManager.Instance.LevelCompletionText[1].SetActive(true);
			GameManager.Instance.OkBynCompleteLevel.SetActive(true);
			GameManager.Instance.buttons.SetActive(false);	
			GameManager.Instance.JumpBtn.SetActive(false);
			PlayerPrefs.SetInt(StaticVariables.DogPrefs,Mathf.Max(3,PlayerPrefs.GetInt(StaticVariables.DogPrefs)));
			AdMob.showInterstitial();
			StartCoroutine(timeScaleEnd());
		}
		// Level 3 is won by IsBomFound.
		if(StaticVariables.LevelCount==3&&StaticVariables.TimeForWave>0.05f&&IsBomFound&&!StaticVariables.IsLevelCompleted)
		{
			StaticVariables.IsLevelCompleted=true;
			GameManager.Instance.PauseButton.SetActive(false);
			GameManager.Instance.objectice_Image.SetActive(true);
			GameManager.Instance.LevelCompletionText[2].SetActive(true);
			GameManager.Instance.OkBynCompleteLevel.SetActive(true);
			GameManager.Instance.buttons.SetActive(false);	
			GameManager.Instance.JumpBtn.SetActive(false);	
			PlayerPrefs.SetInt(StaticVariables.DogPrefs,Mathf.Max(4,PlayerPrefs.GetInt(StaticVariables.DogPrefs)));
			AdMob.showInterstitial();
			StartCoroutine(timeScaleEnd());

		}
		// Level 4 is won by IsManKilled.
		if(StaticVariables.LevelCount==4&&StaticVariables.TimeForWave>0.05f&&IsManKilled&&!StaticVariables.IsLevelCompleted)
		{
			StaticVariables.IsLevelCompleted=true;
			GameManager.Instance.PauseButton.SetActive(false);
			GameManager.Instance.objectice_Image.SetActive(true);
			GameManager.Instance.LevelCompletionText[3].SetActive(true);	
			GameManager.Instance.OkBynCompleteLevel.SetActive(true);
			GameManager.Instance.buttons.SetActive(false);
			GameManager.Instance.JumpBtn.SetActive(false);	
			PlayerPrefs.SetInt(StaticVariables.DogPrefs,Mathf.Max(5,PlayerPrefs.GetInt(StaticVariables.DogPrefs)));
			AdMob.showInterstitial();
			StartCoroutine(timeScaleEnd());
		}
		if(StaticVariables.LevelCount==5&&StaticVariables.TimeForWave>0.05f&&GameManager.Instance.hunterScore==5&&!StaticVariables.IsLevelCompleted)
		{
			StaticVariables.IsLevelCompleted=true;
			GameManager.Instance.PauseButton.SetActive(false);
			GameManager.Instance.objectice_Image.SetActive(true);
			GameManager.Instance.LevelCompletionText[4].SetActive(true);	
			GameManager.Instance.OkBynCompleteLevel.SetActive(true);
			GameManager.Instance.buttons.SetActive(false);
			GameManager.Instance.JumpBtn.SetActive(false);	
			// Writes 6 outright rather than through Mathf.Max, since no branch in this class
			// stores a higher value.
			PlayerPrefs.SetInt(StaticVariables.DogPrefs,6);
			AdMob.showInterstitial();
			StartCoroutine(timeScaleEnd());
		}

		
	}
	IEnumerator timeScaleEnd()
	{
		// The delay runs in scaled time, so it completes while timeScale is still 1. Start sets
		// timeScale back to 1 on the next load.
		yield return new WaitForSeconds(0.5f);
		Time.timeScale=0;
	}

	
	#region Level2 objectives
        public void CallLevel2SecondObjectiveScreen()
        {
            // Shows the extra panel at index 5, which no LevelCount maps to. DeactivateObjective
            // hides it again after two seconds.
            ObjectivesDog[5].SetActive(true);
            GameManager.Instance.objectice_Image.SetActive(true);
            StartCoroutine(DeactivateObjective());
        }

    public void ChangeArrowTargetOnBagHit()
        {
            // Sends the second arrow target to Level2Destination and swaps the first pointer and
            // arrow for ParkingPlace, which Start hid at the beginning of level 2.
            DogLookAt.TargetObject[1] = Level2Destination;
            Level2firstPointer.SetActive(false);
            Level2FirstArrow.SetActive(false);
            ParkingPlace.SetActive(true);
        }

	IEnumerator DeactivateObjective()
	{
		// Hides the panel and its backdrop together so neither stays on screen alone.
		yield return new WaitForSeconds(2f);
		ObjectivesDog[5].SetActive(false);
		GameManager.Instance.objectice_Image.SetActive(false);
	}
	#endregion
}
