/*
 * Runs the lion levels 1 to 5. Start reads StaticVariables.LevelCount, sets the wave time, shows
 * or hides each level's objects and aims the camera at the level's subject. Three seconds later it
 * shows the objective panel with its OK button. CameraToPlayer hides that panel again and starts
 * play: it sets the goal counts, starts animals or spawns hunters and moves the camera to the
 * player animal. Scores rise through the counter methods. Every frame Update checks for timeout
 * and then CompletionLevel checks the goal. Both end paths share the IsGameOver and
 * IsLevelCompleted flags in StaticVariables and freeze time half a second later.
 */
using UnityEngine;
using System.Collections;

public class Lion_Manager : MonoBehaviour
{
    /// <summary>
    /// Disabled in Start for levels 1, 2 and 4; levels 3 and 5 leave it as the scene set it.
    /// </summary>
    public GameObject Level1HunterPrefab;//for level 3
    /// <summary>
    /// Objective panels are indexed by level number minus one, so level 1 uses element 0 and
    /// ObjectiveCheck needs five entries.
    /// </summary>
    public GameObject[] Objectives;
    public GameObject DeerTarget, OkLionBtn, ScoreTxt, wolfTarget, deerScoreTxtActive, level1, level2, WolfScoreTxtActive, hunterTxt, level5, PointsText;
    public Camera MainCamera;
    public UnityEngine.UI.Text Score, wolfScoretxt, Points;
    /// <summary>
    /// Running totals that start from their inspector values; CompletionLevel reads DeerScore for
    /// level 1, WolfScore for level 2 and PointScore for level 5.
    /// </summary>
    public int DeerScore, WolfScore, PointScore;
    /// <summary>
    /// CameraToPlayer sets this true for levels 1, 2 and 5. While it is true, Start skips the level
    /// 1 and 2 setup that stops the target animal.
    /// </summary>
    public bool IswalkingAnimals;

    /// <summary>
    /// Backing field for Instance; the getter fills it only while it is null, so any value already
    /// stored here is kept.
    /// </summary>
    public static Lion_Manager instance;

    public static Lion_Manager Instance
    {

        get
        {
            if (instance == null)
            {
                // Needs a GameObject named Main Camera that carries this component; the result is
                // cached for every later call.
                instance = GameObject.Find("Main Camera").GetComponent<Lion_Manager>();
            }

            return instance;

        }
    }

    void Start()
    {
        // StaticVariables fields and Time.timeScale outlive a scene load, so a previous level's
        // end flags or frozen time of 0 would otherwise carry into this one.
        StaticVariables.IsLevelCompleted = false;
        StaticVariables.IsGameOver = false;
        Time.timeScale = 1;
        dog_manager.Instance.LionsLevel.SetActive(true);
        StaticVariables.IsPlayerDead = false;
        // The target animal stays stopped in Idle until CameraToPlayer calls StartMove and plays
        // walk.
        if (StaticVariables.LevelCount == 1 && !IswalkingAnimals)//For Level 1 active deers and timebar
        {

            // Update treats any TimeForWave below 1 as a timeout, so the value set per level here
            // acts as that level's limit.
            StaticVariables.TimeForWave = 75;

            Level1HunterPrefab.SetActive(false);

            level1.SetActive(true);
            level2.SetActive(false);
            level5.SetActive(false);
            PointsText.SetActive(false);
            DeerTarget.GetComponentInParent<hoMove>().Stop();
            DeerTarget.GetComponentInParent<Animation>().animation.Play("Idle");
        }

        if (StaticVariables.LevelCount == 2 && !IswalkingAnimals)//for Level 2 wolves with timebarr
        {
            StaticVariables.TimeForWave = 75;
            Level1HunterPrefab.SetActive(false);

            level1.SetActive(false);
            level5.SetActive(false);
            PointsText.SetActive(false);
            wolfTarget.GetComponentInParent<hoMove>().Stop();
            wolfTarget.GetComponentInParent<Animation>().animation.Play("Idle");
        }

        // Level 3 only sets its time here; CameraToPlayer hides its groups and spawns its hunters.
        if (StaticVariables.LevelCount == 3)//for 5 hunters 
        {
            StaticVariables.TimeForWave = 300;

        }
        if (StaticVariables.LevelCount == 4)//for four hunters and vehicle can be destroyed
        {
            StaticVariables.TimeForWave = 480;
            level1.SetActive(false);
            level2.SetActive(false);
            level5.SetActive(false);
            Level1HunterPrefab.SetActive(false);
            // Level 4 shows the truck and characters right away, while level 5 waits for
            // CameraToPlayer to show them.
            GameManager.Instance.truck.gameObject.SetActive(true);
            GameManager.Instance.All_characters.gameObject.SetActive(true);
        }

        // Level 5 turns on the level 1 and 2 groups as well as its own, so their tagged animals
        // exist when CameraToPlayer searches for them.
        if (StaticVariables.LevelCount == 5)
        {
            StaticVariables.TimeForWave = 150;
            level2.SetActive(true);
            level1.SetActive(true);
            level5.SetActive(true);

        }



        // The camera is aimed while the objective waits; the panel appears after three seconds of
        // scaled time, which only passes because timeScale was set to 1 above.
        ObjectToView();
        StartCoroutine(ObjectiveCheck(3));
    }

    /// <summary>
    /// For example, with the level 5 maxPoints of 200, a PointScore of 170 plus 30 shows 200/200
    /// and also meets CompletionLevel's PointScore &gt;= 200 goal.
    /// </summary>
    public void PointScoreCounter(int ScorePoints)
    {

        PointScore = PointScore + ScorePoints;
        Points.text = PointScore + "/" + StaticVariables.maxPoints;

    }

    /// <summary>
    /// Starting from 0 with maxDeers set to 1 for level 1, one call shows 1/1 and meets the level 1
    /// goal DeerScore &gt;= 1.
    /// </summary>
    public void ScoreCounterDeer()
    {
        DeerScore = DeerScore + 1;
        Score.text = DeerScore + "/" + StaticVariables.maxDeers;
    }

    /// <summary>
    /// Level 2's goal check in CompletionLevel compares WolfScore for equality with 1.
    /// </summary>
    public void ScoreCounterWolf()
    {
        WolfScore = WolfScore + 1;
        wolfScoretxt.text = WolfScore + "/" + StaticVariables.maxWolfs;
    }

    /// <summary>
    /// Indexes Objectives with LevelCount minus one, so LevelCount must be at least 1 and within
    /// the array.
    /// </summary>
    public void ControlInActive()
    {
        GameManager.Instance.objectice_Image.SetActive(false);
        OkLionBtn.SetActive(false);
        Objectives[StaticVariables.LevelCount - 1].SetActive(false);
    }

    /// <summary>
    /// Levels 1 and 2 adjust the follow script on MainCamera, and levels 3 and 5 adjust the one on
    /// this GameObject. Level 4 leaves the camera unchanged.
    /// </summary>
    public void ObjectToView()
    {
        if (StaticVariables.LevelCount == 1) //objective
        {
            MainCamera.GetComponent<SmoothFollowOld>().distance = 2.48f;
            MainCamera.GetComponent<SmoothFollowOld>().height = 0.67f;
            MainCamera.GetComponent<SmoothFollowOld>().target = DeerTarget.transform;

        }
        if (StaticVariables.LevelCount == 2)
        {

            MainCamera.GetComponent<SmoothFollowOld>().distance = 3.34f;
            MainCamera.GetComponent<SmoothFollowOld>().height = 0.67f;
            MainCamera.GetComponent<SmoothFollowOld>().target = wolfTarget.transform;
        }



        if (StaticVariables.LevelCount == 3 || StaticVariables.LevelCount == 5)
        {
            // Follows GameManager's hunter at the same distance and height that level 1 uses.
            GetComponent<SmoothFollowOld>().distance = 2.48f;
            GetComponent<SmoothFollowOld>().height = 0.67f;
            GetComponent<SmoothFollowOld>().target = GameManager.Instance.hunter.transform;
        }
    }


    /// <summary>
    /// Waits t seconds of scaled time, then shows the current level's objective with its OK button;
    /// a LevelCount outside 1 to 5 shows nothing.
    /// </summary>
    IEnumerator ObjectiveCheck(float t)
    {

        yield return new WaitForSeconds(t);
        if (StaticVariables.LevelCount == 1)
        {
            Objectives[0].SetActive(true);
            GameManager.Instance.objectice_Image.SetActive(true);
            OkLionBtn.SetActive(true);
        }
        if (StaticVariables.LevelCount == 2)
        {
            Objectives[1].SetActive(true);
            GameManager.Instance.objectice_Image.SetActive(true);
            OkLionBtn.SetActive(true);

        }
        if (StaticVariables.LevelCount == 3)
        {
            Objectives[2].SetActive(true);
            GameManager.Instance.objectice_Image.SetActive(true);
            OkLionBtn.SetActive(true);


        }
        if (StaticVariables.LevelCount == 4)
        {

            Objectives[3].SetActive(true);
            GameManager.Instance.objectice_Image.SetActive(true);
            OkLionBtn.SetActive(true);


        }

        if (StaticVariables.LevelCount == 5)
        {

            Objectives[4].SetActive(true);
            GameManager.Instance.objectice_Image.SetActive(true);
            OkLionBtn.SetActive(true);


        }
    }


    /// <summary>
    /// The click, the hidden objective and the shown control buttons happen for any animal. Only
    /// AnimalId 4 goes on to start a level.
    /// </summary>
    public void CameraToPlayer()
    {
        AudioScript.Instance.ButtonSound();
        ControlInActive();
        GameManager.Instance.buttons.SetActive(true);

        // Any AnimalId other than 4 matches no case, so the level is not started.
        switch (StaticVariables.AnimalId)
        {
            case 4:

                if (StaticVariables.LevelCount == 1) // LEVEL 1 DEER
                {
                    StaticVariables.TimeForWave = 75;
                    // maxDeers is the denominator in ScoreCounterDeer's text.
                    StaticVariables.maxDeers = 1;
                    GameManager.Instance.SetPointsDeathsHunts();
                    DeerTarget.GetComponentInParent<hoMove>().StartMove();
                    DeerTarget.GetComponentInParent<Animation>().animation.Play("walk");
                    deerScoreTxtActive.SetActive(true);
                    IswalkingAnimals = true;
                }
                if (StaticVariables.LevelCount == 2)// LEVEL 2 WOLF
                {
                    StaticVariables.TimeForWave = 75;
                    StaticVariables.maxWolfs = 1;
                    GameManager.Instance.SetPointsDeathsHunts();
                    wolfTarget.GetComponentInParent<hoMove>().StartMove();
                    wolfTarget.GetComponentInParent<Animation>().animation.Play("walk");
                    WolfScoreTxtActive.SetActive(true);

                    IswalkingAnimals = true;

                }

                if (StaticVariables.LevelCount == 3) // LEVEL 3 HUNTERS
                {
                    StaticVariables.TimeForWave = 300;
                    StaticVariables.maxHunter = 5;

                    GameManager.Instance.SetPointsDeathsHunts();
                    level2.SetActive(false);
                    PointsText.SetActive(false);
                    level1.SetActive(false);
                    level5.SetActive(false);
                    GameManager.Instance.helth_bar.SetActive(true);
                    hunterTxt.gameObject.SetActive(true);
                    // Makes four spawn attempts (i from 0 to 3) although maxHunter is 5. Each
                    // attempt tries every slot once, from a random one on, and skips slots
                    // already occupied. Only if every slot is taken is no hunter spawned in that
                    // attempt.
                    for (int i = 0; i <= 3; i++)
                    {
                        int first = Random.Range(0, GameManager.Instance.Positions.Length);
                        // With six Positions and first = 4, this loop tries slots 4, 5, 0, 1, 2, 3
                        // and takes the first free one.
                        for (int ab = 0; ab < GameManager.Instance.Positions.Length; ab++)
                        {
                            // Random.Range with int bounds excludes the upper bound, so any
                            // Positions entry can be the first tried.
                            int randomNumber = (first + ab) % GameManager.Instance.Positions.Length;
                            if (GameManager.Instance.Positions[randomNumber].GetComponent<Position_Status>().IsAlreadyOccupied == false)
                            {
                                GameObject a = Instantiate(GameManager.Instance.hunterToinstantiate, GameManager.Instance.Positions[randomNumber].transform.position, Quaternion.identity) as GameObject;
                                // Marking the slot occupied makes later attempts skip it, so no
                                // two hunters land on one position.
                                GameManager.Instance.Positions[randomNumber].GetComponent<Position_Status>().IsAlreadyOccupied = true;
                                break;
                            }
                        }
                    }
                }


                if (StaticVariables.LevelCount == 5) // LEVEL POINTS
                {
                    IswalkingAnimals = true;
                    StaticVariables.TimeForWave = 150;
                    PointsText.SetActive(true);

                    // 200 is the same threshold CompletionLevel checks for level 5.
                    StaticVariables.maxPoints = 200;
                    GameManager.Instance.SetPointsDeathsHunts();
                    GameManager.Instance.helth_bar.SetActive(true);
                    GameManager.Instance.truck.gameObject.SetActive(true);
                    GameManager.Instance.All_characters.gameObject.SetActive(true);
                    // FindGameObjectsWithTag returns only active objects, so this relies on Start
                    // having shown the level groups.
                    GameObject[] Deers = GameObject.FindGameObjectsWithTag("Deer");
                    GameObject[] Wolfs = GameObject.FindGameObjectsWithTag("Wolf");
                    foreach (GameObject Wolf in Wolfs)
                    {
                        // The Animation is read from the tagged object itself, while hoMove is
                        // looked up on it or a parent.
                        Wolf.GetComponent<Animation>().animation.Play("walk");
                        Wolf.GetComponentInParent<hoMove>().StartMove();
                    }

                    foreach (GameObject deer in Deers)
                    {
                        deer.GetComponent<Animation>().animation.Play("walk");
                        deer.GetComponentInParent<hoMove>().StartMove();
                    }

                }

                if (StaticVariables.LevelCount == 4) // LEVEL 4 CAR
                {
                    StaticVariables.TimeForWave = 480;
                    StaticVariables.maxHunter = 4;
                    GameManager.Instance.SetPointsDeathsHunts();
                    level2.SetActive(false);
                    PointsText.SetActive(false);
                    level1.SetActive(false);
                    level5.SetActive(false);
                    GameManager.Instance.helth_bar.SetActive(true);
                    hunterTxt.gameObject.SetActive(true);
                }
                // Shared by every level of animal 4. With AnimalId 4 the index AnimalId - 1 is 3,
                // so the camera follows targetPositions[3] and Animals[3] is shown.
                GameManager.Instance.MiniMap.enabled = true;
                GameManager.Instance.TimeBar.SetActive(true);
                GameManager.Instance.timeTxt.SetActive(true);
                GameManager.Instance.JumpBtn.SetActive(false);
                GameManager.Instance.PauseButton.SetActive(true);
                MainCamera.GetComponent<SmoothFollowOld>().target = GameManager.Instance.targetPositions[StaticVariables.AnimalId - 1].transform;
                MainCamera.GetComponent<SmoothFollowOld>().distance = 4.66f;
                MainCamera.GetComponent<SmoothFollowOld>().height = 3.67f;
                GameManager.Instance.Animals[StaticVariables.AnimalId - 1].SetActive(true);
                GameManager.Instance.All_characters.gameObject.SetActive(true);
                break;

        }

    }

    /// <summary>
    /// WaitForSeconds counts scaled time, so this must start while timeScale is still above zero;
    /// started at zero it would never finish.
    /// </summary>
    IEnumerator timeScaleEnd()
    {
        yield return new WaitForSeconds(0.5f);
        Time.timeScale = 0;
    }

    /// <summary>
    /// Called every frame. IsLevelCompleted keeps each branch firing once. IsGameOver stops a win
    /// after time has run out.
    /// </summary>
    public void CompletionLevel()
    {
        if (StaticVariables.IsGameOver)
            return;
        // Each branch pairs a level with its goal: DeerScore >= 1, WolfScore == 1, hunterScore of
        // 5 or 4 (matching maxHunter), or PointScore >= 200. TimeForWave must also still be above
        // 0.05.
        if (StaticVariables.LevelCount == 1 && DeerScore >= 1 && StaticVariables.TimeForWave > 0.05f && !StaticVariables.IsLevelCompleted)
        {
            StaticVariables.IsLevelCompleted = true;
            GameManager.Instance.objectice_Image.SetActive(true);
            GameManager.Instance.PauseButton.SetActive(false);
            // LevelCompletionText is indexed like Objectives, element 0 for level 1.
            GameManager.Instance.LevelCompletionText[0].SetActive(true);
            GameManager.Instance.OkBynCompleteLevel.SetActive(true);
            GameManager.Instance.buttons.SetActive(false);
            // The saved value is the next level number, which marks it unlocked, unless a higher one
            // is saved already; level 5 stores 6.
            PlayerPrefs.SetInt(StaticVariables.LionPrefs, Mathf.Max(2, PlayerPrefs.GetInt(StaticVariables.LionPrefs)));
            AdMob.showInterstitial();
            StartCoroutine(timeScaleEnd());
        }
        if (StaticVariables.LevelCount == 2 && WolfScore == 1 && StaticVariables.TimeForWave > 0.05f && !StaticVariables.IsLevelCompleted)
        {
            StaticVariables.IsLevelCompleted = true;
            GameManager.Instance.objectice_Image.SetActive(true);
            GameManager.Instance.PauseButton.SetActive(false);
            GameManager.Instance.LevelCompletionText[1].SetActive(true);
            GameManager.Instance.OkBynCompleteLevel.SetActive(true);
            GameManager.Instance.buttons.SetActive(false);
            PlayerPrefs.SetInt(StaticVariables.LionPrefs, Mathf.Max(3, PlayerPrefs.GetInt(StaticVariables.LionPrefs)));
            AdMob.showInterstitial();
            StartCoroutine(timeScaleEnd());
        }
        if (StaticVariables.LevelCount == 3 && GameManager.Instance.hunterScore == 5 && StaticVariables.TimeForWave > 0.05f && !StaticVariables.IsLevelCompleted)
        {
            StaticVariables.IsLevelCompleted = true;
            GameManager.Instance.objectice_Image.SetActive(true);
            GameManager.Instance.PauseButton.SetActive(false);
            GameManager.Instance.LevelCompletionText[2].SetActive(true);
            GameManager.Instance.OkBynCompleteLevel.SetActive(true);
            GameManager.Instance.buttons.SetActive(false);
            PlayerPrefs.SetInt(StaticVariables.LionPrefs, Mathf.Max(4, PlayerPrefs.GetInt(StaticVariables.LionPrefs)));
            AdMob.showInterstitial();
            StartCoroutine(timeScaleEnd());
        }
        if (StaticVariables.LevelCount == 4 && GameManager.Instance.hunterScore == 4 && StaticVariables.TimeForWave > 0.05f && !StaticVariables.IsLevelCompleted)
        {
            StaticVariables.IsLevelCompleted = true;
            GameManager.Instance.objectice_Image.SetActive(true);
            GameManager.Instance.PauseButton.SetActive(false);
            GameManager.Instance.LevelCompletionText[3].SetActive(true);
            GameManager.Instance.OkBynCompleteLevel.SetActive(true);
            GameManager.Instance.buttons.SetActive(false);
            PlayerPrefs.SetInt(StaticVariables.LionPrefs, Mathf.Max(5, PlayerPrefs.GetInt(StaticVariables.LionPrefs)));
            AdMob.showInterstitial();
            StartCoroutine(timeScaleEnd());

        }

        if (StaticVariables.LevelCount == 5 && PointScore >= 200 && StaticVariables.TimeForWave > 0.05f && !StaticVariables.IsLevelCompleted)
        {
            StaticVariables.IsLevelCompleted = true;
            GameManager.Instance.objectice_Image.SetActive(true);
            GameManager.Instance.PauseButton.SetActive(false);
            GameManager.Instance.LevelCompletionText[4].SetActive(true);
            GameManager.Instance.OkBynCompleteLevel.SetActive(true);
            GameManager.Instance.buttons.SetActive(false);
            // Level 5 writes 6 directly without Mathf.Max.
            PlayerPrefs.SetInt(StaticVariables.LionPrefs, 6);
            AdMob.showInterstitial();
            StartCoroutine(timeScaleEnd());

        }

    }



    void Update()
    {
        // Timeout is below 1 second, unless the level is already won; once it fires, no win
        // follows.
        if (StaticVariables.TimeForWave < 1 && !StaticVariables.IsGameOver && !StaticVariables.IsLevelCompleted)
        {
            // Setting IsGameOver first stops this block from repeating, and CompletionLevel then
            // returns at once, including the call later in this same frame.
            StaticVariables.IsGameOver = true;
            GameManager.Instance.objectice_Image.SetActive(true);
            GameManager.Instance.LevelFail.SetActive(true);
            GameManager.Instance.okFail.SetActive(true);
            GameManager.Instance.buttons.SetActive(false);
            GameManager.Instance.RestartBtn.SetActive(true);
            GameManager.Instance.PauseButton.SetActive(false);
            AdMob.showInterstitial();
            StartCoroutine(timeScaleEnd());
        }

        // Runs after the timeout check, so in a frame where TimeForWave is already below 1 the
        // failure is recorded first and no win follows.
        CompletionLevel();
    }
}
