/*
 * Level selection screen for the chosen animal. Start alternates between two interstitial ad calls
 * using a flag saved in PlayerPrefs, resets time, and hides the lock images of the levels that the
 * animal's saved progress has unlocked. Each level button stores its number in
 * StaticVariables.LevelCount. If the saved value for the current AnimalId is at least that number,
 * the button shows the loading image and loads the ChallengeMode scene after one second.
 */
using UnityEngine;
using System.Collections;

public class LevelSelection : MonoBehaviour {

    /// <summary>
    /// When N levels are unlocked, its first N children are hidden, so it needs at least as many
    /// children as the largest saved value.
    /// </summary>
    public Transform Locks;
	int LevelsUnlocked;
    public GameObject loadingIMG;


	// Use this for initialization
	void Start () {
        // The key is absent on the first visit and GetInt returns 0, so the StartApp call runs
        // first; each visit flips the flag, so the two ad calls take turns.
        if (PlayerPrefs.GetInt("levelselectionadd") == 1)
        {
            AdNetwork.showChartboost();
            PlayerPrefs.SetInt("levelselectionadd", 0);
        }
        else
        {
            GameObject.Find("StartAppCaller").GetComponent<StartAppShowScript>().ShowStartAppInterstitial();
            PlayerPrefs.SetInt("levelselectionadd", 1);
        }
        

        // Time.timeScale survives scene loads, and the game scene leaves it at 0 after a win or a
        // fail; without this reset, the WaitForSeconds in Loading would never end.
        Time.timeScale = 1;

        // A fresh save reads 0 and hides no lock; after the cheetah's level 5 the value is 6, so
        // Locks needs six children or GetChild fails. An AnimalId outside 1 to 5 hides nothing.
        switch (StaticVariables.AnimalId)
        {
            case 1:
                LevelsUnlocked = PlayerPrefs.GetInt(StaticVariables.CheetahPrefs);
                for (int i = 0; i < LevelsUnlocked; i++)
                {
                    Locks.transform.GetChild(i).gameObject.SetActive(false);
                }
                break;
            case 2:

                LevelsUnlocked = PlayerPrefs.GetInt(StaticVariables.HorsePrefs);
                for (int i = 0; i < LevelsUnlocked; i++)
                {
                    Locks.transform.GetChild(i).gameObject.SetActive(false);
                }
                break;
            case 3:

                LevelsUnlocked = PlayerPrefs.GetInt(StaticVariables.DinoPrefs);
                for (int i = 0; i < LevelsUnlocked; i++)
                {
                    Locks.transform.GetChild(i).gameObject.SetActive(false);
                }
                break;
            case 4:

                LevelsUnlocked = PlayerPrefs.GetInt(StaticVariables.LionPrefs);
                for (int i = 0; i < LevelsUnlocked; i++)
                {
                    Locks.transform.GetChild(i).gameObject.SetActive(false);
                }
                break;
            case 5:

                LevelsUnlocked = PlayerPrefs.GetInt(StaticVariables.DogPrefs);
                for (int i = 0; i < LevelsUnlocked; i++)
                {
                    Locks.transform.GetChild(i).gameObject.SetActive(false);
                }
                break;
        }
}

    IEnumerator Loading()
    {
        // The one-second wait runs in scaled time, so the loading image stays up for that second
        // before the scene changes.
        yield return new WaitForSeconds(1);
        Application.LoadLevel("ChallengeMode");

    }

    /// <summary>
    /// Level 1 loads without any check of saved progress.
    /// </summary>
    public void LevelOne()
    {
        AudioScript.Instance.ButtonSound();
        StaticVariables.LevelCount = 1;
        loadingIMG.SetActive(true);
        StartCoroutine(Loading());
    }
    public void LevelTwo()
    {
        AudioScript.Instance.ButtonSound();
        // LevelCount is written before the check, so it keeps the new value even when the level
        // stays locked.
        StaticVariables.LevelCount = 2;
        // Only the branch whose AnimalId matches can pass, so Loading starts at most once. Level 2
        // needs a saved value of 2 or more, which the cheetah gets by winning level 1.
        if (StaticVariables.LevelCount <= PlayerPrefs.GetInt(StaticVariables.CheetahPrefs) && StaticVariables.AnimalId == 1)
        {
            loadingIMG.SetActive(true);
            StartCoroutine(Loading());
        }
        if (StaticVariables.LevelCount <= PlayerPrefs.GetInt(StaticVariables.HorsePrefs) && StaticVariables.AnimalId == 2)
        {
            loadingIMG.SetActive(true);
            StartCoroutine(Loading());
        }
        if (StaticVariables.LevelCount <= PlayerPrefs.GetInt(StaticVariables.DinoPrefs) && StaticVariables.AnimalId == 3)
        {
            loadingIMG.SetActive(true);
            StartCoroutine(Loading());
        }
        if (StaticVariables.LevelCount <= PlayerPrefs.GetInt(StaticVariables.LionPrefs) && StaticVariables.AnimalId == 4)
        {
            loadingIMG.SetActive(true);
            StartCoroutine(Loading());
        }
        if (StaticVariables.LevelCount <= PlayerPrefs.GetInt(StaticVariables.DogPrefs) && StaticVariables.AnimalId == 5)
        {
            loadingIMG.SetActive(true);
            StartCoroutine(Loading());
        }

    }

    public void LevelThree()
    {
        AudioScript.Instance.ButtonSound();
        StaticVariables.LevelCount = 3;
        // Same test as LevelTwo with 3: the saved value must be 3 or more, reached by winning
        // level 2.
        if (StaticVariables.LevelCount <= PlayerPrefs.GetInt(StaticVariables.CheetahPrefs) && StaticVariables.AnimalId == 1)
        {
            loadingIMG.SetActive(true);
            StartCoroutine(Loading());
        }
        if (StaticVariables.LevelCount <= PlayerPrefs.GetInt(StaticVariables.HorsePrefs) && StaticVariables.AnimalId == 2)
        {
            loadingIMG.SetActive(true);
            StartCoroutine(Loading());
        }
        if (StaticVariables.LevelCount <= PlayerPrefs.GetInt(StaticVariables.DinoPrefs) && StaticVariables.AnimalId == 3)
        {
            loadingIMG.SetActive(true);
            StartCoroutine(Loading());
        }
        if (StaticVariables.LevelCount <= PlayerPrefs.GetInt(StaticVariables.LionPrefs) && StaticVariables.AnimalId == 4)
        {
            loadingIMG.SetActive(true);
            StartCoroutine(Loading());
        }
        if (StaticVariables.LevelCount <= PlayerPrefs.GetInt(StaticVariables.DogPrefs) && StaticVariables.AnimalId == 5)
        {
            loadingIMG.SetActive(true);
            StartCoroutine(Loading());
        }
    }

    public void LevelFour()
    {
        AudioScript.Instance.ButtonSound();
        StaticVariables.LevelCount = 4;
        // A saved value of 4 or more is needed, written when level 3 is won.
        if (StaticVariables.LevelCount <= PlayerPrefs.GetInt(StaticVariables.CheetahPrefs) && StaticVariables.AnimalId == 1)
        {
            loadingIMG.SetActive(true);
            StartCoroutine(Loading());
        }
        if (StaticVariables.LevelCount <= PlayerPrefs.GetInt(StaticVariables.HorsePrefs) && StaticVariables.AnimalId == 2)
        {
            loadingIMG.SetActive(true);
            StartCoroutine(Loading());
        }
        if (StaticVariables.LevelCount <= PlayerPrefs.GetInt(StaticVariables.DinoPrefs) && StaticVariables.AnimalId == 3)
        {
            loadingIMG.SetActive(true);
            StartCoroutine(Loading());
        }
        if (StaticVariables.LevelCount <= PlayerPrefs.GetInt(StaticVariables.LionPrefs) && StaticVariables.AnimalId == 4)
        {
            loadingIMG.SetActive(true);
            StartCoroutine(Loading());
        }
        if (StaticVariables.LevelCount <= PlayerPrefs.GetInt(StaticVariables.DogPrefs) && StaticVariables.AnimalId == 5)
        {
            loadingIMG.SetActive(true);
            StartCoroutine(Loading());
        }
    }

    public void LevelFive()
    {
        AudioScript.Instance.ButtonSound();
        StaticVariables.LevelCount = 5;
        // Level 5 needs a saved value of 5 or more, written when level 4 is won.
        if (StaticVariables.LevelCount <= PlayerPrefs.GetInt(StaticVariables.CheetahPrefs) && StaticVariables.AnimalId == 1)
        {
            loadingIMG.SetActive(true);
            StartCoroutine(Loading());
        }
        if (StaticVariables.LevelCount <= PlayerPrefs.GetInt(StaticVariables.HorsePrefs) && StaticVariables.AnimalId == 2)
        {
            loadingIMG.SetActive(true);
            StartCoroutine(Loading());
        }
        if (StaticVariables.LevelCount <= PlayerPrefs.GetInt(StaticVariables.DinoPrefs) && StaticVariables.AnimalId == 3)
        {
            loadingIMG.SetActive(true);
            StartCoroutine(Loading());
        }
        if (StaticVariables.LevelCount <= PlayerPrefs.GetInt(StaticVariables.LionPrefs) && StaticVariables.AnimalId == 4)
        {
            loadingIMG.SetActive(true);
            StartCoroutine(Loading());
        }
        if (StaticVariables.LevelCount <= PlayerPrefs.GetInt(StaticVariables.DogPrefs) && StaticVariables.AnimalId == 5)
        {
            loadingIMG.SetActive(true);
            StartCoroutine(Loading());
        }
    }

    public void BackSlect()
    {
        AudioScript.Instance.ButtonSound();
        // Returns to the ModeSelection scene.
        Application.LoadLevel("ModeSelection");
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
