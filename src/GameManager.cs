/*
 * Runs one level of the challenge mode. Start reads StaticVariables.LevelCount to set the time
 * limit, the camera target and which objective panel opens. CameraMoveToPlayer then hides the
 * objective, shows the controls and, for AnimalId 1, sets score limits, spawns hunters and points
 * the camera at the first animal. Every frame, Update checks for a time-out, calls CompletionLevel
 * to test the level goal and, on level 2, slides the sphere the camera follows. Win and fail share
 * IsGameOver and IsLevelCompleted in StaticVariables, so whichever is set first blocks the other,
 * and both end by setting Time.timeScale to 0.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
using Holoville.HOTween;

public class GameManager : MonoBehaviour {



    public GameObject CheetaInCage;
    CharacterController controller;
    public GameObject CageOutsideCheeta;
    public GameObject CheetaArrow;
    /// <summary>
    /// Cached by Instance; Jump and the methods here reach this component through that property.
    /// </summary>
    private static GameManager instance;
    public Transform player;


    public float speed = 20.0f;
	/// <summary>
	/// Hunter spawn points: level 5 uses the first four in order, while level 3 picks free ones
	/// through their Position_Status flag.
	/// </summary>
	public Transform[] Positions;
    public Transform targetOfSphere;                                        //target for the sphere object
    public Transform targetTomove;
    public Transform targetTomovelast;
    public GameObject Level1HunterPrefab;
    /// <summary>
    /// Set once the level-2 sphere reaches targetSphere; after that Update no longer moves the
    /// sphere or changes the camera.
    /// </summary>
    public bool PositionMove;


    public GameObject[] Animals;
    public GameObject[] ObjectiveText;
    public GameObject[] LevelCompletionText;

    /// <summary>
    /// Part of the level-5 win test in CompletionLevel, alongside exactly five counted hunters.
    /// </summary>
    public  bool IsCheetaCageOpened;
    public bool IsAlive = true;
    public Text Score;
    public Text HuntScore;
    public Text TrucksDestroy;
    /// <summary>
    /// Counted by ScoreCounter and shown against StaticVariables.maxDeaths; no win test here reads
    /// it.
    /// </summary>
    public int GameScore;
    /// <summary>
    /// Counted by huntScoreCounter; CompletionLevel compares it with 1, 3 or 5 depending on the
    /// level, and Update starts level 5's second objective when it reaches 5.
    /// </summary>
    public int hunterScore;

    public Camera MiniMap;
    public GameObject hunter;
    public GameObject JumpBtn;
    public GameObject buttons;
    public GameObject objectice_Image;
    public GameObject Okbutton;
    public GameObject OkBynCompleteLevel;
    public GameObject Attackbtn;
    public GameObject cage;
    public GameObject truck;
    public GameObject LevelFail;
    public GameObject okFail;
    public GameObject timeTxt;
    public GameObject helth_bar;
    public GameObject ScoreCounterText;
    public GameObject sphere;
    public GameObject targetSphere;
    public GameObject CageToShow;
    public GameObject CageOpenKillAllHunter;
    public GameObject CheetahSphere;
    public GameObject Cheetahlevel2;
    public GameObject SkipButton;
    public GameObject RestartBtn;
    public GameObject PauseObj;
    public GameObject PauseButton;
    public GameObject TimeBar;

    /// <summary>
    /// Camera targets indexed by AnimalId - 1, the same index used for Animals.
    /// </summary>
    public GameObject[] targetPositions;


    public static GameManager Instance
    {
        // Finds the component on the object named Main Camera on first use. Unity makes a
        // destroyed component compare equal to null, so after a scene load the stale cache is
        // replaced by a fresh lookup.
        get
        {
            if (instance == null)
            {
                instance = GameObject.Find("Main Camera").GetComponent<GameManager>();
            }
            return instance;
        }
    }
    // Use this for initialization
    void Start()
    {
        // Static values and Time.timeScale survive a scene load, so the previous run's flags are
        // reset here; with timeScale left at 0, the WaitForSeconds in ObjectiveChecker would never
        // finish.
        StaticVariables.IsLevelCompleted = false;

        StaticVariables.IsGameOver = false;
        Time.timeScale = 1;
        StaticVariables.IsPlayerDead = false;
        ObjectToView();
        // The half-second delay runs in scaled time. Level 2 opens no panel there; its objective
        // comes from ObjectiveLevel2.
        StartCoroutine(ObjectiveChecker(0.5f));
        OkBynCompleteLevel.SetActive(false);
        Attackbtn.SetActive(false);
        controller = GetComponent<CharacterController>();


        // These limits repeat the ones CameraMoveToPlayer sets for AnimalId 1; level 4 also hides
        // Level1HunterPrefab and level 5 shows the cage.
        if (StaticVariables.LevelCount == 1)
        {
            StaticVariables.TimeForWave = 260;
            CheetaArrow.SetActive(true);
        }
        if (StaticVariables.LevelCount == 2)
        {
            StaticVariables.TimeForWave = 120;
            SkipButton.SetActive(true);
            Cheetahlevel2.SetActive(true);

        }
        if (StaticVariables.LevelCount == 3)
        {
            StaticVariables.TimeForWave = 240;
        }
        if (StaticVariables.LevelCount == 4)
        {
            StaticVariables.TimeForWave = 180;
            Level1HunterPrefab.SetActive(false);
        }
        if (StaticVariables.LevelCount == 5)
        {
            
            StaticVariables.TimeForWave = 300;
            CageToShow.SetActive(true); 
        }



    }
    public Image Healthbar;
    public GameObject All_characters;
    public GameObject All_hurdles;
    public GameObject hunterToinstantiate;
    public bool IsCollide;
    /// <summary>
    /// Once true, Update stops moving the level-2 sphere even if it has not arrived;
    /// ObjectiveLevel2 sets it.
    /// </summary>
    public bool AnimStopCheeta;
    /// <summary>
    /// Level-4 counter: CompletionLevel wins when it equals 4, and SetPointsToDestroyTrucks shows
    /// it against maxHunter, which CameraMoveToPlayer sets to 4 for that level.
    /// </summary>
    public int PlayerCollide;

    /// <summary>
    /// Freezes play by setting timeScale to 0 after hiding the minimap and controls; the next
    /// Start, after Restart or BackButton, sets it back to 1.
    /// </summary>
    public void PauseBtn()
    {
        GameObject.Find("StartAppCaller").GetComponent<StartAppShowScript>().ShowStartAppInterstitial();
        AudioScript.Instance.ButtonSound();
        MiniMap.enabled = false;
        JumpBtn.SetActive(false);
        PauseButton.SetActive(false);
        buttons.SetActive(false);

        PauseObj.SetActive(true);
        Time.timeScale = 0;
    }
    /***********************Level 2 objective image show*****/
    public void ObjectiveLevel2()
    {
        AudioScript.Instance.ButtonSound();
        AnimStopCheeta = true;
        SkipButton.SetActive(false);
        ObjectiveText[1].SetActive(true);
        objectice_Image.SetActive(true);
        Okbutton.SetActive(true);

    }

    /**********************Score counter for death hunters**************/

    public void ScoreCounter()
    {

        // The text reads as count over limit; for example, three deaths on level 1, where
        // maxDeaths is 5, show as 3/5.
        GameScore += 1;
        Score.text = "" + Instance.GameScore.ToString() + "/" + StaticVariables.maxDeaths;
    }

    /**********Score counter for score*****************/
    public void huntScoreCounter()
    {
        hunterScore += 1;
        HuntScore.text ="" + Instance.hunterScore.ToString() + "/" + StaticVariables.maxHunter;

    }
    /**************objective in activate************/
    public void InActiveControl()
    {
        // Hides the current level's text, ObjectiveText[LevelCount - 1], so LevelCount must be
        // between 1 and 5 here.
        objectice_Image.SetActive(false);
        Okbutton.SetActive(false);
        ObjectiveText[StaticVariables.LevelCount - 1].SetActive(false);
    }

    /********object to view**********/

    IEnumerator ObjectiveChecker(float t)
    {
        // After the scaled wait, opens the objective panel for levels 1, 3, 4 and 5; level 4 also
        // shows the truck.
        yield return new WaitForSeconds(t);


        if (StaticVariables.LevelCount == 1)
        {
            ObjectiveText[0].SetActive(true);

            objectice_Image.SetActive(true);
            Okbutton.SetActive(true);

        }
        if (StaticVariables.LevelCount == 3)
        {
            ObjectiveText[2].SetActive(true);

            objectice_Image.SetActive(true);
            Okbutton.SetActive(true);

        }
        if (StaticVariables.LevelCount == 4)
        {
            ObjectiveText[3].SetActive(true);
            objectice_Image.SetActive(true);
            Okbutton.SetActive(true);
			 truck.gameObject.SetActive(true);

		}
        if (StaticVariables.LevelCount == 5)
        {
            ObjectiveText[4].SetActive(true);
            objectice_Image.SetActive(true);
            Okbutton.SetActive(true);

        }


    }

    /// <summary>
    /// Sets up the SmoothFollowOld camera before play: close behind the hunter on levels 1 and 3,
    /// on the moving sphere for level 2, and high above the cage on level 5. Level 4 keeps the
    /// component's own values.
    /// </summary>
    public void ObjectToView()
    {
        if (StaticVariables.LevelCount == 1)
        {


            GetComponent<SmoothFollowOld>().distance = 2.48f;
            GetComponent<SmoothFollowOld>().height = 0.67f;
            GetComponent<SmoothFollowOld>().target = hunter.transform;

        }
        if (StaticVariables.LevelCount == 2)
        {
            GetComponent<SmoothFollowOld>().target = sphere.transform;

        }

        if (StaticVariables.LevelCount == 3)
        {



            GetComponent<SmoothFollowOld>().distance = 2.48f;
            GetComponent<SmoothFollowOld>().height = 0.67f;
            GetComponent<SmoothFollowOld>().target = hunter.transform;

        }

        if (StaticVariables.LevelCount == 5)
        {

            GetComponent<SmoothFollowOld>().distance = 11.17f;
            GetComponent<SmoothFollowOld>().height = 9.41f;
            GetComponent<SmoothFollowOld>().FirstHeightVal = 1.8f;
            GetComponent<SmoothFollowOld>().target = cage.transform;

            

            

        }

    }

    // timeout
    IEnumerator timeScaleEnd()
    {
        // The wait runs in scaled time, so play continues for half a second after the win before
        // everything freezes.
        yield return new WaitForSeconds(0.5f);
        Time.timeScale = 0;
    }










    /*************************level handling*************************/
    public void CompletionLevel()
    {
        // Called every frame from Update; it returns at once after a time-out.
        if (StaticVariables.IsGameOver)
            return;

        // A win requires the level goal plus remaining time above 0.05 seconds, before a time-out.
        // The save writes level+1 under CheetahPrefs unless more is saved already; for example,
        // finishing level 3 stores 4, which unlocks four lock children in LevelSelection.
        if (StaticVariables.LevelCount == 1 && hunterScore == 1 && StaticVariables.TimeForWave > 0.05f && !StaticVariables.IsLevelCompleted)
        {
            // Set first, so the next frame's call, which still runs while timeScale is 0, finds
            // the level done and repeats nothing.
            StaticVariables.IsLevelCompleted = true;

            Instance.PauseButton.SetActive(false);
            objectice_Image.SetActive(true);
            LevelCompletionText[0].SetActive(true);
            OkBynCompleteLevel.SetActive(true);

            buttons.SetActive(false);
            JumpBtn.SetActive(false);

            PlayerPrefs.SetInt(StaticVariables.CheetahPrefs, Mathf.Max(2, PlayerPrefs.GetInt(StaticVariables.CheetahPrefs)));
            AdMob.showInterstitial();
            StartCoroutine(timeScaleEnd());


        }
        // Level 2 is won through IsCollide alone, with no score needed.
        if (StaticVariables.LevelCount == 2 && IsCollide && StaticVariables.TimeForWave > 0.05f && !StaticVariables.IsLevelCompleted)
        {
            StaticVariables.IsLevelCompleted = true;

            Instance.PauseButton.SetActive(false);
            objectice_Image.SetActive(true);
            LevelCompletionText[1].SetActive(true);
            OkBynCompleteLevel.SetActive(true);

            buttons.SetActive(false);
            JumpBtn.SetActive(false);

            PlayerPrefs.SetInt(StaticVariables.CheetahPrefs, Mathf.Max(3, PlayerPrefs.GetInt(StaticVariables.CheetahPrefs)));
            AdMob.showInterstitial();
            StartCoroutine(timeScaleEnd());


        }
        if (StaticVariables.LevelCount == 3 && hunterScore == 3 && StaticVariables.TimeForWave > 0.05f && !StaticVariables.IsLevelCompleted)
        {
            StaticVariables.IsLevelCompleted = true;

            Instance.PauseButton.SetActive(false);
            objectice_Image.SetActive(true);
            LevelCompletionText[2].SetActive(true);
            OkBynCompleteLevel.SetActive(true);

            buttons.SetActive(false);
            JumpBtn.SetActive(false);

            PlayerPrefs.SetInt(StaticVariables.CheetahPrefs, Mathf.Max(4, PlayerPrefs.GetInt(StaticVariables.CheetahPrefs)));
            AdMob.showInterstitial();
            StartCoroutine(timeScaleEnd());


        }
		// Level 4 counts PlayerCollide rather than hunterScore.
		if (StaticVariables.LevelCount == 4 && PlayerCollide == 4 && StaticVariables.TimeForWave > 0.05f && !StaticVariables.IsLevelCompleted)
		{
			StaticVariables.IsLevelCompleted = true;
			
			Instance.PauseButton.SetActive(false);
			objectice_Image.SetActive(true);
			LevelCompletionText[3].SetActive(true);
			OkBynCompleteLevel.SetActive(true);
			
			buttons.SetActive(false);
			JumpBtn.SetActive(false);
			
			
			PlayerPrefs.SetInt(StaticVariables.CheetahPrefs,Mathf.Max(5, PlayerPrefs.GetInt(StaticVariables.CheetahPrefs)));
			AdMob.showInterstitial();
			StartCoroutine(timeScaleEnd());
			
			
		}
		
        // Level 5 needs five hunters and the opened cage; its save writes 6 directly instead of
        // taking the larger value.
        if (StaticVariables.LevelCount == 5 && hunterScore == 5 && IsCheetaCageOpened && StaticVariables.TimeForWave > 0.05f && !StaticVariables.IsLevelCompleted)
        {
            StaticVariables.IsLevelCompleted = true;

            Instance.PauseButton.SetActive(false);
            objectice_Image.SetActive(true);
            LevelCompletionText[4].SetActive(true);
            OkBynCompleteLevel.SetActive(true);

            buttons.SetActive(false);
            JumpBtn.SetActive(false);


            PlayerPrefs.SetInt(StaticVariables.CheetahPrefs, 6);
            AdMob.showInterstitial();
            StartCoroutine(timeScaleEnd());


        }


    }
    /***button functions****/

    public void Restart()
    {
        AudioScript.Instance.ButtonSound();
        // Reloads the running scene; Start then resets the static flags and timeScale.
        Application.LoadLevel(Application.loadedLevel);
    }

    public void BackButton()
    {
        AudioScript.Instance.ButtonSound();
        Application.LoadLevel("LevelSelection");

    }
    /// <summary>
    /// Refreshes every counter text, including the Lion_Manager ones, after the limits in
    /// StaticVariables change.
    /// </summary>
    public void SetPointsDeathsHunts()
    {
        HuntScore.text = Instance.hunterScore.ToString() + "/" + StaticVariables.maxHunter;
        Score.text =  Instance.GameScore.ToString() + "/" + StaticVariables.maxDeaths;
		Lion_Manager.Instance.Points.text ="" + Lion_Manager.Instance. PointScore.ToString() + "/" + StaticVariables.maxPoints;
        Lion_Manager.Instance.Score.text = Lion_Manager.Instance.DeerScore.ToString() + "/" + StaticVariables.maxDeers;
        Lion_Manager.Instance.wolfScoretxt.text = "" + Lion_Manager.Instance.WolfScore.ToString() + "/" + StaticVariables.maxWolfs;
    }

    public void SetPointsToDestroyTrucks()
    {
        // Shows PlayerCollide in the hunt text; on level 4, a PlayerCollide of 2 reads as 2/4.
        HuntScore.text = "" + Instance.PlayerCollide.ToString() + "/" + StaticVariables.maxHunter;
    }

    /*******Camera to Move Towards Player******/
    public void CameraMoveToPlayer()
    {
        CheetaInCage.SetActive(false);
        AudioScript.Instance.ButtonSound();
        InActiveControl();
        buttons.SetActive(true);
        SkipButton.SetActive(false);


        // Only AnimalId 1 has a case; for any other value, the method stops after the common steps
        // above.
        switch (StaticVariables.AnimalId)
        {
            case 1:
             
                // Each level sets its limits before calling SetPointsDeathsHunts, so on a fresh
                // scene the texts start at 0 over the limit.
                if (StaticVariables.LevelCount == 1)
                {
                    StaticVariables.maxDeaths = 5;
                    StaticVariables.maxHunter = 1;
                    SetPointsDeathsHunts();
                    StaticVariables.TimeForWave = 260;
                    Lion_Manager.Instance.hunterTxt.SetActive(true);

                    All_characters.gameObject.SetActive(true);
                    helth_bar.SetActive(true);


                }
                if (StaticVariables.LevelCount == 2)
                {
                    StaticVariables.TimeForWave = 120;
                }
                if (StaticVariables.LevelCount == 5)
                {
                    StaticVariables.TimeForWave = 300;
                    StaticVariables.maxHunter = 5;
                    SetPointsDeathsHunts();
					Lion_Manager.Instance.hunterTxt.SetActive(true);
                    helth_bar.SetActive(true);
                    All_characters.gameObject.SetActive(true);
                    CageToShow.SetActive(true);
                    // Four hunters spawn at Positions[0] to Positions[3], so Positions needs at
                    // least four entries, while maxHunter stays 5.
                    for(int j=0;j<4;j++)
                    {
                       GameObject go=Instantiate(hunterToinstantiate, Positions[j].transform.position,Quaternion.identity) as GameObject;
                        
                    }

                }

                if (StaticVariables.LevelCount == 4)
                {
                    StaticVariables.TimeForWave = 180;
                    StaticVariables.maxHunter = 4;
                    SetPointsDeathsHunts();
					Lion_Manager.Instance.hunterTxt.SetActive(true);

                    All_characters.SetActive(true); 
					helth_bar.SetActive(true);
					
                }
                if (StaticVariables.LevelCount == 3)
                {
                    StaticVariables.TimeForWave = 240;
                    helth_bar.SetActive(true);
                    StaticVariables.maxHunter = 3;
                    SetPointsDeathsHunts();
					Lion_Manager.Instance.hunterTxt.SetActive(true);

                    All_characters.gameObject.SetActive(true);

                      // Two passes, each placing one hunter. A pass goes through every slot once,
                      // from a random one on, and stops at the first unoccupied one, so 2 hunters
                      // spawn while two slots are free.
                      for(int j=0;j<2;j++)
                      {
                          int first = Random.Range(0, Positions.Length);

                          for (int i = 0; i < Positions.Length; i++)
                    {
                   
                        // The integer Random.Range excludes its maximum, so any entry of
                        // Positions can be the first tried.
                        int k = (first + i) % Positions.Length;
                        if (!Positions[k].GetComponent<Position_Status>().IsAlreadyOccupied)
                        {
                            GameObject go = Instantiate(hunterToinstantiate, Positions[k].transform.position, Quaternion.identity) as GameObject;
                            // Marking the slot makes the second pass skip it; a pass that finds no
                            // free slot places no hunter.
                            Positions[k].GetComponent<Position_Status>().IsAlreadyOccupied = true;
                            break;
                        }

                      
                    }
                    
                }

                }


                // These steps run for every level of AnimalId 1: the camera moves to
                // targetPositions[0] and Animals[0] is enabled.
                TimeBar.SetActive(true);
                PauseButton.SetActive(true);
                CheetahSphere.SetActive(true);
                JumpBtn.SetActive(true);
                timeTxt.SetActive(true);
                GetComponent<SmoothFollowOld>().target = targetPositions[StaticVariables.AnimalId-1].transform;
                GetComponent<SmoothFollowOld>().distance = 2.89f;
                GetComponent<SmoothFollowOld>().height = 0.94f;
                GetComponent<SmoothFollowOld>().FirstHeightVal=0.4f;

                Animals[StaticVariables.AnimalId - 1].SetActive(true);








                break;
        }
    }


    /// <summary>
    /// Shows the sixth objective text with the panel for two seconds of scaled time, then hides
    /// both.
    /// </summary>
    IEnumerator ShowAndHideObjective()
    {
        ObjectiveText[5].SetActive(true);
        Instance.objectice_Image.SetActive(true);
        yield return new WaitForSeconds(2f);
        ObjectiveText[5].SetActive(false);
        Instance.objectice_Image.SetActive(false);
    }
    /// <summary>
    /// Latch that keeps the level-5 second objective, arrow and caged cheetah from being triggered
    /// more than once.
    /// </summary>
    bool Level5SecondObjectiveShown;
    void Update()
    {
        // On level 5, five counted hunters reveal the caged cheetah; the win in CompletionLevel
        // still waits for IsCheetaCageOpened.
        if (StaticVariables.LevelCount == 5 && Instance.hunterScore == 5 && !Level5SecondObjectiveShown)
        {
            Level5SecondObjectiveShown = true;
            StartCoroutine(ShowAndHideObjective());
            CheetaArrow.SetActive(true);
            CheetaInCage.SetActive(true);

        }


        // Fails below 1 second left, unless the level is won. IsGameOver keeps the ad and the
        // freeze to a single time, and stops a win after it.
        if (StaticVariables.TimeForWave< 1 && !StaticVariables.IsGameOver && !StaticVariables.IsLevelCompleted)
        {

            StaticVariables.IsGameOver = true;
             GameManager.Instance.objectice_Image.SetActive(true);
            GameManager.Instance.LevelFail.SetActive(true);
            GameManager.Instance.okFail.SetActive(true);
                 GameManager.Instance.buttons.SetActive(false);
            RestartBtn.SetActive(true);
                 GameManager.Instance.JumpBtn.SetActive(false);
            Instance.PauseButton.SetActive(false);
            AdMob.showInterstitial();
            Time.timeScale = 0;
            
        }

        // Read every frame, so a change of AnimalId is picked up at once; both lines write the
        // same field when Instance is this component.
        player = Animals[StaticVariables.AnimalId - 1].transform;
       
        // Runs after the fail check, so a time-out in the same frame sets IsGameOver first and the
        // win test then returns.
        CompletionLevel();

        Instance.player = Instance.Animals[StaticVariables.AnimalId - 1].transform;
        // Level-2 intro: while neither PositionMove nor AnimStopCheeta is set, the camera is
        // pulled back and the sphere glides toward targetSphere.
        if (StaticVariables.LevelCount == 2 && !PositionMove)
        {
			if(sphere.transform.position!=targetSphere.transform.position && !AnimStopCheeta)
			{
				GetComponent<SmoothFollowOld>().FirstHeightVal = 4;
				
				GetComponent<SmoothFollowOld>().distance = 10f;
				GetComponent<SmoothFollowOld>().height = 10f;
				// Moves at most 0.3 units per frame with no Time.deltaTime factor, so the glide
				// speed follows the frame rate. MoveTowards returns the exact target once it is
				// within reach, which lets the equality test below succeed.
				sphere.transform.position = Vector3.MoveTowards(sphere.transform.position, targetSphere.transform.position, 0.3f);
				
				if (sphere.transform.position == targetSphere.transform.position)
				{
					ObjectiveLevel2();
					PositionMove = true;
				}
			}
            
        }


    }

   
}
