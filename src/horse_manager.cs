/*
 * Runs the five horse levels: it sets up each level's scene, camera framing and timer, then shows
 * the objective, the win panel or the fail panel. Start resets the shared StaticVariables flags,
 * calls ObjectToView to frame the opening shot, and schedules ObjectiveCheck to show the objective
 * panel. CameraToHorse closes that panel through ControlInActive, shows the HUD and moves the
 * SmoothFollowOld camera onto the played animal. Each frame, Update checks for a win through
 * CompletionLevelOfHorse and for a time-out. Both outcomes guard themselves with IsLevelCompleted
 * or IsGameOver so they run once, and both end in timeScaleEnd, which freezes time.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class horse_manager : MonoBehaviour
{

		/// <summary>
		/// Indexed by level: entry LevelCount-1 (0 to 4) is that level's objective panel, and entry
		/// 5 is level 3's second objective shown by ShowAndHideObjective.
		/// </summary>
		public GameObject[] Objectives;
		public GameObject  HunterLevel1;
		public GameObject PonyWithCage;
		public GameObject  Level1;
		public GameObject  level3;
		public GameObject level4;
		public GameObject  level5;
		public Camera  MainCamera;
		/// <summary>
		/// Set when level 1's opening sphere reaches targetSphere, which ends the fly-in in Update.
		/// </summary>
		public  bool PositionMove;
		/// <summary>
		/// Set by ObjectiveLevel1Horse, which also ends the level 1 fly-in even if the sphere has
		/// not arrived.
		/// </summary>
		public bool AnimStop;
		/// <summary>
		/// Win condition for level 1, read by CompletionLevelOfHorse; this class never sets it.
		/// </summary>
		public  bool finished;
		/// <summary>
		/// Win condition for level 5; this class only reads it.
		/// </summary>
		public bool IsReached;
		/// <summary>
		/// Win condition for level 4; this class only reads it.
		/// </summary>
		public bool IsAttachedToCart;
		/// <summary>
		/// Win condition for level 3, together with hunterScore reaching 3; this class only reads
		/// it.
		/// </summary>
		public bool IsPonyCageOpened;
		/// <summary>
		/// Keeps Update from starting level 3's second objective more than once.
		/// </summary>
		bool Level3secondobjectiveshown;
		public GameObject  HorseTarget;
		public GameObject  horse_cart;
		public GameObject levelFiveHorsedestnation;
		public GameObject OkHorseBtn;
		public GameObject  sphere;
		public GameObject  targetSphere;
		public GameObject LionsLevel;
		public GameObject PonyHorse;
		public GameObject CartTarget;
		public GameObject ArrowShow;
		public GameObject HorseWithCartShow;
		public GameObject CartTohide;
		public GameObject HorsetoHide;
		public GameObject HorseSphere;
		public GameObject SkipButton;
		public GameObject POnyCage;
		public GameObject HorsesZeen;
		/// <summary>
		/// Cache filled lazily by Instance; Start never assigns it.
		/// </summary>
		public static horse_manager instance = null;



		/// <summary>
		/// On first use, looks up the component on the object named "Main Camera". If no such
		/// object exists, Find returns null and the GetComponent call throws.
		/// </summary>
		public static horse_manager Instance {
				get {
						if (instance == null) {
								instance = GameObject.Find ("Main Camera").GetComponent<horse_manager> ();
						}
						return instance;
				}
		}
      
		/// <summary>
		/// Resets timeScale to 1 because timeScaleEnd leaves it at 0 when a level ends. TimeForWave
		/// is set per level: 90, 180, 300, 60 and 60.
		/// </summary>
		void  Start ()
		{
				StaticVariables.IsLevelCompleted = false;
				StaticVariables.IsGameOver = false;
				Time.timeScale = 1f;
				StaticVariables.IsPlayerDead = false;
				ObjectToView ();

				// Level 1 gets no panel here; its panel waits for ObjectiveLevel1Horse.
				StartCoroutine (ObjectiveCheck (0.5f));

				if (StaticVariables.LevelCount == 1) {
						StaticVariables.TimeForWave = 90f;
						SkipButton.SetActive (true);
						Level1.SetActive (true);
						HunterLevel1.SetActive (false);

				}
				if (StaticVariables.LevelCount == 2) {
						StaticVariables.TimeForWave = 180f;
						LionsLevel.SetActive (true);
						Lion_Manager.Instance.level1.SetActive (true);
						Lion_Manager.Instance.level2.SetActive (true);
						// The deer and the wolf are held idle until CameraToHorse starts them
						// walking.
						Lion_Manager.Instance.DeerTarget.GetComponentInParent<hoMove> ().Stop ();
						(Lion_Manager.Instance.DeerTarget.GetComponentInParent<Animation> ()).animation.Play ("Idle");
						Lion_Manager.Instance.wolfTarget.GetComponentInParent<hoMove> ().Stop ();
						(Lion_Manager.Instance.wolfTarget.GetComponentInParent<Animation> ()).animation.Play ("Idle");


				}
				if (StaticVariables.LevelCount == 3) {
						StaticVariables.TimeForWave = 300f;
						level3.SetActive (true);
				}

				if (StaticVariables.LevelCount == 4) {
						StaticVariables.TimeForWave = 60f;
						HunterLevel1.SetActive (false);
						level4.SetActive (true);

				}
				if (StaticVariables.LevelCount == 5) {
						StaticVariables.TimeForWave = 60f;
						HunterLevel1.SetActive (false);
						level5.SetActive (true);
						HorsesZeen.SetActive (true);
						ArrowShow.SetActive (true);
						horse_cart.SetActive (true);
				}
		
		}

		/// <summary>
		/// The extra 3 seconds put level 2's panel at about 3.5 seconds, after ObjectToView's
		/// camera tour has reached the deer at 3 seconds.
		/// </summary>
		IEnumerator Level2Routine ()
		{
				yield return new WaitForSeconds (3f);
				Objectives [1].SetActive (true);
				GameManager.Instance.objectice_Image.SetActive (true);
				OkHorseBtn.SetActive (true);
		}

		/// <summary>
		/// For levels 3 to 5, shows Objectives[LevelCount-1] together with the OK button that leads
		/// to CameraToHorse.
		/// </summary>
		IEnumerator ObjectiveCheck (float t)
		{
				yield return new WaitForSeconds (t);
				if (StaticVariables.LevelCount == 1) {
				}
				if (StaticVariables.LevelCount == 2) {
						StartCoroutine (Level2Routine ());
				}
				if (StaticVariables.LevelCount == 3) {
						Objectives [2].SetActive (true);
						GameManager.Instance.objectice_Image.SetActive (true);
						OkHorseBtn.SetActive (true);

				}
				if (StaticVariables.LevelCount == 4) {
						Objectives [3].SetActive (true);
						GameManager.Instance.objectice_Image.SetActive (true);
						OkHorseBtn.SetActive (true);

				}
				if (StaticVariables.LevelCount == 5) {
						Objectives [4].SetActive (true);
						GameManager.Instance.objectice_Image.SetActive (true);
						OkHorseBtn.SetActive (true);
				}

		}

		/// <summary>
		/// Hides the current level's panel. A LevelCount outside 1 to Objectives.Length throws
		/// IndexOutOfRangeException.
		/// </summary>
		public void ControlInActive ()
		{
				GameManager.Instance.objectice_Image.SetActive (false);
				OkHorseBtn.SetActive (false);
				Objectives [StaticVariables.LevelCount - 1].SetActive (false);
		}

		/// <summary>
		/// Reached from Update when the level 1 sphere arrives, or directly; AnimStop keeps Update
		/// from moving the sphere afterwards.
		/// </summary>
		public void ObjectiveLevel1Horse ()
		{
				AudioScript.Instance.ButtonSound ();
				AnimStop = true;
				SkipButton.SetActive (false);
				Objectives [0].SetActive (true);
				GameManager.Instance.objectice_Image.SetActive (true);
				OkHorseBtn.SetActive (true);
		}

		/// <summary>
		/// Only AnimalId 2 gets level setup. For any other id this just hides the panel and shows
		/// the buttons.
		/// </summary>
		public void CameraToHorse ()
		{
				PonyWithCage.SetActive (false);
				AudioScript.Instance.ButtonSound ();
				ControlInActive ();
				GameManager.Instance.buttons.SetActive (true);
				switch (StaticVariables.AnimalId) {
				case 2:
						{

								if (StaticVariables.LevelCount == 1) {
										// Restarts level 1's timer once the intro is dismissed.
										StaticVariables.TimeForWave = 90f;
								}
								if (StaticVariables.LevelCount == 2) {
										StaticVariables.TimeForWave = 180f;
										// Matches the 150-point win check in
										// CompletionLevelOfHorse.
										StaticVariables.maxPoints = 150;
										GameManager.Instance.SetPointsDeathsHunts ();
										Lion_Manager.Instance.PointsText.SetActive (true);
			
										GameManager.Instance.helth_bar.SetActive (true);
										GameManager.Instance.truck.gameObject.SetActive (true);
										GameManager.Instance.All_characters.gameObject.SetActive (true);
										Lion_Manager.Instance.DeerTarget.GetComponentInParent<hoMove> ().StartMove ();
										(Lion_Manager.Instance.DeerTarget.GetComponentInParent<Animation> ()).animation.Play ("walk");
										Lion_Manager.Instance.wolfTarget.GetComponentInParent<hoMove> ().StartMove ();
										(Lion_Manager.Instance.wolfTarget.GetComponentInParent<Animation> ()).animation.Play ("walk");
								}
								if (StaticVariables.LevelCount == 3) {
										StaticVariables.TimeForWave = 300f;
										StaticVariables.maxHunter = 3;
										GameManager.Instance.SetPointsDeathsHunts ();
										GameManager.Instance.helth_bar.SetActive (true);
										Lion_Manager.Instance.hunterTxt.gameObject.SetActive (true);
										// Each outer pass spawns one hunter on the first free
										// point, going through every point once from a random
										// one on. Integer Random.Range excludes its maximum, so
										// any Positions entry can be the first tried.
										// With 5 positions, indices 0 to 4 are tried, once each
										// per pass.
										for (int j = 0; j < 2; j++) {
												int first = Random.Range (0, GameManager.Instance.Positions.Length);
												for (int i = 0; i < GameManager.Instance.Positions.Length; i++) {
														int randomSelectPoint = (first + i) % GameManager.Instance.Positions.Length;
														if (!GameManager.Instance.Positions [randomSelectPoint].GetComponent<Position_Status> ().IsAlreadyOccupied) {
																GameObject hunter = Instantiate (GameManager.Instance.hunterToinstantiate, GameManager.Instance.Positions [randomSelectPoint].transform.position, Quaternion.identity) as GameObject;
																GameManager.Instance.Positions [randomSelectPoint].GetComponent<Position_Status> ().IsAlreadyOccupied = true;
																break;	
														}
												}
										}
								}
								if (StaticVariables.LevelCount == 4) {
										StaticVariables.TimeForWave = 60f;
										ArrowShow.SetActive (true);
								}
								// The else pairs only with this level 5 test, so levels 1 to 4 all
								// take the close camera (distance 3.9), the jump button and
								// HorseSphere. Level 5 keeps the wider framing that ObjectToView
								// uses and shows no jump button.
								if (StaticVariables.LevelCount == 5) {
										GameManager.Instance.timeTxt.SetActive (true);
										StaticVariables.TimeForWave = 60f;
										// With AnimalId 2, index 1 of targetPositions and Animals
										// is used.
										GetComponent<SmoothFollowOld> ().target = GameManager.Instance.targetPositions [StaticVariables.AnimalId - 1].transform;
										GetComponent<SmoothFollowOld> ().distance = 7.22f;
										GetComponent<SmoothFollowOld> ().height = 0.53f;
										GetComponent<SmoothFollowOld> ().FirstHeightVal = 0.38f;
										GameManager.Instance.Animals [StaticVariables.AnimalId - 1].SetActive (true);
										GameManager.Instance.TimeBar.SetActive (true);
										GameManager.Instance.timeTxt.SetActive (true);

										GameManager.Instance.PauseButton.SetActive (true);

								} else {
										GameManager.Instance.timeTxt.SetActive (true);
										GameManager.Instance.TimeBar.SetActive (true);
										GameManager.Instance.PauseButton.SetActive (true);
										HorseSphere.SetActive (true);
										GetComponent<SmoothFollowOld> ().target = GameManager.Instance.targetPositions [StaticVariables.AnimalId - 1].transform;
										GetComponent<SmoothFollowOld> ().distance = 3.9f;
										GetComponent<SmoothFollowOld> ().FirstHeightVal = 0.53f;
										GetComponent<SmoothFollowOld> ().height = 1.19f;
				
			
										GameManager.Instance.JumpBtn.SetActive (true);
					
										GameManager.Instance.Animals [StaticVariables.AnimalId - 1].SetActive (true);
					
								}
				
								break;

						}
				}
		}

		/// <summary>
		/// Sets the opening camera shot for each level. For level 1 only the target is set here;
		/// Update sets the distance and height during the fly-in.
		/// </summary>
		public void ObjectToView ()
		{
				if (StaticVariables.LevelCount == 1) {
						GetComponent<SmoothFollowOld> ().target = sphere.transform;
				}
				if (StaticVariables.LevelCount == 2) {
						GetComponent<SmoothFollowOld> ().distance = 2.48f;
						GetComponent<SmoothFollowOld> ().height = 0.67f;
						GetComponent<SmoothFollowOld> ().target = GameManager.Instance.hunter.transform;
						// Level 2 tours hunter, wolf, deer. Invoke finds wolf and Deer by name, so
						// those method names must stay as written.
						Invoke ("wolf", 1.5f);
						Invoke ("Deer", 3f);
				}
				if (StaticVariables.LevelCount == 3) {
						GetComponent<SmoothFollowOld> ().distance = 9.58f;
						GetComponent<SmoothFollowOld> ().height = 0.67f;
						GetComponent<SmoothFollowOld> ().FirstHeightVal = 1.5f;
						GetComponent<SmoothFollowOld> ().target = PonyHorse.transform;

				}
				if (StaticVariables.LevelCount == 4) {
						GetComponent<SmoothFollowOld> ().distance = 5.69f;
						GetComponent<SmoothFollowOld> ().height = 0.69f;
						GetComponent<SmoothFollowOld> ().FirstHeightVal = 2.81f;
						GetComponent<SmoothFollowOld> ().target = CartTarget.transform;

				}
				if (StaticVariables.LevelCount == 5) {
						GetComponent<SmoothFollowOld> ().distance = 7.22f;
						GetComponent<SmoothFollowOld> ().height = 0.53f;
						GetComponent<SmoothFollowOld> ().FirstHeightVal = 0.38f;
						GetComponent<SmoothFollowOld> ().target = HorseTarget.transform;

				}
		}

		/// <summary>
		/// Works through MainCamera's SmoothFollowOld rather than this object's GetComponent.
		/// </summary>
		void wolf ()
		{
				MainCamera.GetComponent<SmoothFollowOld> ().distance = 3.34f;
				MainCamera.GetComponent<SmoothFollowOld> ().height = 0.67f;
				MainCamera.GetComponent<SmoothFollowOld> ().target = Lion_Manager.Instance.wolfTarget.transform;
		}

		void Deer ()
		{
				MainCamera.GetComponent<SmoothFollowOld> ().distance = 2.48f;
				MainCamera.GetComponent<SmoothFollowOld> ().height = 0.67f;
				MainCamera.GetComponent<SmoothFollowOld> ().target = Lion_Manager.Instance.DeerTarget.transform;
		}

		/// <summary>
		/// WaitForSeconds runs on scaled time, so the pause lands half a second after a level ends.
		/// From then on the game stays frozen until Start sets timeScale back to 1.
		/// </summary>
		IEnumerator timeScaleEnd ()
		{
				yield return new WaitForSeconds (0.5f);
		
				GameManager.Instance.JumpBtn.SetActive (false);
				Time.timeScale = 0f;
		}

		/// <summary>
		/// Shows level 3's second objective for 2 seconds, then hides it along with the backing
		/// image.
		/// </summary>
		IEnumerator ShowAndHideObjective ()
		{	
				Objectives [5].SetActive (true);
				GameManager.Instance.objectice_Image.SetActive (true);
				yield return new WaitForSeconds (2);
				Objectives [5].SetActive (false);
				GameManager.Instance.objectice_Image.SetActive (false);
		}

		/// <summary>
		/// Runs every frame. Each branch needs time left (TimeForWave above 0.05) and sets
		/// IsLevelCompleted first, so a level's win panel, saved progress and ad fire once.
		/// </summary>
		public void CompletionLevelOfHorse ()
		{

				if (StaticVariables.IsGameOver)
						return;
				if (StaticVariables.LevelCount == 1 && StaticVariables.TimeForWave > 0.05f && finished == true && StaticVariables.IsLevelCompleted == false) {
						StaticVariables.IsLevelCompleted = true;
						GameManager.Instance.PauseButton.SetActive (false);
						GameManager.Instance.objectice_Image.SetActive (true);
						GameManager.Instance.LevelCompletionText [0].SetActive (true);
						GameManager.Instance.OkBynCompleteLevel.SetActive (true);
						GameManager.Instance.buttons.SetActive (false);
						// Saves the next level's number (LevelCount + 1) as progress, unless a
						// higher one is saved. Level 1 stores 2, level 5 stores 6.
						PlayerPrefs.SetInt (StaticVariables.HorsePrefs, Mathf.Max (2, PlayerPrefs.GetInt (StaticVariables.HorsePrefs)));
						AdMob.showInterstitial ();
						StartCoroutine (timeScaleEnd ());
				}
				if (StaticVariables.LevelCount == 2 && Lion_Manager.Instance.PointScore >= 150 && StaticVariables.TimeForWave > 0.05f && StaticVariables.IsLevelCompleted == false) {
						StaticVariables.IsLevelCompleted = true;
						GameManager.Instance.PauseButton.SetActive (false);
						GameManager.Instance.objectice_Image.SetActive (true);
						GameManager.Instance.LevelCompletionText [1].SetActive (true);
						GameManager.Instance.OkBynCompleteLevel.SetActive (true);
						GameManager.Instance.buttons.SetActive (false);
				
						PlayerPrefs.SetInt (StaticVariables.HorsePrefs, Mathf.Max (3, PlayerPrefs.GetInt (StaticVariables.HorsePrefs)));
						AdMob.showInterstitial ();
						StartCoroutine (timeScaleEnd ());
				}
				if (StaticVariables.LevelCount == 3 && GameManager.Instance.hunterScore == 3 && StaticVariables.TimeForWave > 0.05f && IsPonyCageOpened == true && StaticVariables.IsLevelCompleted == false) {
						StaticVariables.IsLevelCompleted = true;
						GameManager.Instance.PauseButton.SetActive (false);
						GameManager.Instance.objectice_Image.SetActive (true);
						GameManager.Instance.LevelCompletionText [2].SetActive (true);
						GameManager.Instance.OkBynCompleteLevel.SetActive (true);
						GameManager.Instance.buttons.SetActive (false);
						PlayerPrefs.SetInt (StaticVariables.HorsePrefs, Mathf.Max (4, PlayerPrefs.GetInt (StaticVariables.HorsePrefs)));
						AdMob.showInterstitial ();
						StartCoroutine (timeScaleEnd ());
				}
				if (StaticVariables.LevelCount == 4 && IsAttachedToCart == true  && StaticVariables.TimeForWave > 0.05f && StaticVariables.IsLevelCompleted == false) {
						StaticVariables.IsLevelCompleted = true;
						GameManager.Instance.PauseButton.SetActive (false);
						GameManager.Instance.objectice_Image.SetActive (true);
						GameManager.Instance.LevelCompletionText [3].SetActive (true);
						GameManager.Instance.OkBynCompleteLevel.SetActive (true);
						GameManager.Instance.buttons.SetActive (false);
						PlayerPrefs.SetInt (StaticVariables.HorsePrefs, Mathf.Max (5, PlayerPrefs.GetInt (StaticVariables.HorsePrefs)));
						AdMob.showInterstitial ();
						StartCoroutine (timeScaleEnd ());
				}
				if (StaticVariables.LevelCount == 5 && IsReached == true && StaticVariables.TimeForWave > 0.05f && StaticVariables.IsLevelCompleted == false) {
						StaticVariables.IsLevelCompleted = true;
						GameManager.Instance.PauseButton.SetActive (false);
						GameManager.Instance.objectice_Image.SetActive (true);
						GameManager.Instance.LevelCompletionText [4].SetActive (true);
						GameManager.Instance.OkBynCompleteLevel.SetActive (true);
						GameManager.Instance.buttons.SetActive (false);
						// Unlike the other branches, this writes 6 without comparing it with the
						// saved value.
						PlayerPrefs.SetInt (StaticVariables.HorsePrefs, 6);
						AdMob.showInterstitial ();
						StartCoroutine (timeScaleEnd ());
				}
		}

		void Update ()
		{
				// The win check runs before the time-out check, so a win in a frame blocks the
				// fail. Example: with TimeForWave at 0.5 and the goal met, IsLevelCompleted is set
				// and the fail condition, TimeForWave below 1, is skipped.
				CompletionLevelOfHorse ();
				if (StaticVariables.LevelCount == 3 && GameManager.Instance.hunterScore == 3 && Level3secondobjectiveshown == false) {
						Level3secondobjectiveshown = true;
						StartCoroutine (ShowAndHideObjective ());
						ArrowShow.SetActive (true);
						PonyWithCage.SetActive (true);

				}
				if (StaticVariables.TimeForWave < 1 && StaticVariables.IsGameOver == false && StaticVariables.IsLevelCompleted == false) {
						StaticVariables.isHorseAnimatingJumporRearUp = false;
						StaticVariables.IsGameOver = true;
						GameManager.Instance.objectice_Image.SetActive (true);
						GameManager.Instance.LevelFail.SetActive (true);
						GameManager.Instance.okFail.SetActive (true);
						GameManager.Instance.buttons.SetActive (false);
						GameManager.Instance.JumpBtn.SetActive (false);
						GameManager.Instance.RestartBtn.SetActive (true);
						GameManager.Instance.PauseButton.SetActive (false);
						AdMob.showInterstitial ();
						StartCoroutine (timeScaleEnd ());

				}
				// Refreshed every frame from Animals[AnimalId-1]; an AnimalId of 0 would index -1
				// and throw.
				GameManager.Instance.player = GameManager.Instance.Animals [StaticVariables.AnimalId - 1].transform;
				if (StaticVariables.LevelCount == 1 && PositionMove == false && sphere.transform.position != targetSphere.transform.position && AnimStop == false) {
						GetComponent<SmoothFollowOld> ().FirstHeightVal = 4;
						GetComponent<SmoothFollowOld> ().distance = 10;
						GetComponent<SmoothFollowOld> ().height = 10;
						// Moves 0.3 units a frame with no deltaTime, so a 30-unit gap takes 100
						// frames. MoveTowards returns the target exactly once it is in reach,
						// which lets the equality test below succeed.
						sphere.transform.position = Vector3.MoveTowards (sphere.transform.position, targetSphere.transform.position, 0.3f);
						if (sphere.transform.position == targetSphere.transform.position) {
								ObjectiveLevel1Horse ();
								PositionMove = true;
						}
				}
		}


	
}
