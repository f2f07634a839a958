/*
 * Drives the dinosaur's five story levels, all keyed on the shared StaticVariables.LevelCount.
 * Start resets the shared game-state flags, sets the wave timer and scene objects for the level,
 * and frames the opening camera shot through ObjectToView; three seconds later ObjectiveCheck
 * shows the level's objective and OK button. CameraToPlayer hides that objective, spawns the
 * level's hunters or starts its target animals, shows the HUD and moves the camera onto the
 * dinosaur. Every frame, Update runs CompletionLevelOfDino to test the win condition and then
 * checks whether the wave timer has run out. Either outcome shows a panel and an interstitial ad
 * and freezes time half a second later; a win also saves the next level as unlocked.
 */
using UnityEngine;
using System.Collections.Generic;
using HutongGames.PlayMaker;
using UnityEngine.UI;
using System.Collections;
using System;

public class Dino_Manager : MonoBehaviour
{
		public GameObject DinoTarget;
		public GameObject OkDinoBtn;
		public GameObject DinoSphere;
		public GameObject[] TargetAnimalsLevel3;
		public GameObject[] TargetPositionsLevel3;
		public Camera MainCamera;
		public GameObject[] Objectives;
		/// <summary>
		/// Set to true by CameraToPlayer; Start's level 3 and level 4 setup only runs while it is
		/// still false.
		/// </summary>
		public bool IsWalking;
		public static Dino_Manager instance;

		public GameObject Level1Prefab;

		/// <summary>
		/// Lazily finds the component on the scene object named "Main Camera" and caches it in the
		/// public static field, so such an object carrying this component must exist before the
		/// first access.
		/// </summary>
		public static Dino_Manager Instance {
				get {
						if (instance == null) {
								instance = GameObject.Find ("Main Camera").GetComponent<Dino_Manager> ();
						}

						return instance;
				}
		}

// Use this for initialization
		void Start ()
		{
				// Resets the shared end-of-level flags and unfreezes time, because timeScaleEnd
				// leaves Time.timeScale at 0 after a win or a failure and that value carries over
				// into the next load.
				StaticVariables.IsLevelCompleted = false;
				StaticVariables.IsGameOver = false;
				Time.timeScale = 1f;
				StaticVariables.IsPlayerDead = false;
				ObjectToView ();
				// The objective appears three seconds after the level loads, after ObjectToView
				// has already framed the opening shot.
				StartCoroutine (ObjectiveCheck (3f));

				// Levels 1, 2 and 5 hide all three level roots held by Lion_Manager. The wave time
				// is 240 for level 1 and 300 for levels 2 and 5, and Update fails the level once
				// it drops below 1.
				if (StaticVariables.LevelCount == 2 || StaticVariables.LevelCount == 5 || StaticVariables.LevelCount == 1) {
						Lion_Manager.Instance.level2.SetActive (false);
						Lion_Manager.Instance.level1.SetActive (false);
						Lion_Manager.Instance.level5.SetActive (false);
						if (StaticVariables.LevelCount == 1) {
								StaticVariables.TimeForWave = 240f;

						}
						if (StaticVariables.LevelCount == 2) {
								StaticVariables.TimeForWave = 300f;
				
						}
						if (StaticVariables.LevelCount == 5) {
								StaticVariables.TimeForWave = 300f;
				
						}
				}




				// Level 3 shows level5's root instead of hiding it and hides Level1Prefab. It also
				// halts each target animal on its path and plays Idle; CameraToPlayer restarts
				// them with StartMove and the walk clip.
				if (StaticVariables.LevelCount == 3 && !IsWalking) {
						StaticVariables.TimeForWave = 300f;
						Level1Prefab.SetActive (false);
						Lion_Manager.Instance.level2.SetActive (false);
						Lion_Manager.Instance.level1.SetActive (false);
						Lion_Manager.Instance.level5.SetActive (true);
						for (int i = 0; i < TargetAnimalsLevel3.Length; i++) {
								TargetAnimalsLevel3 [i].GetComponentInParent<hoMove> ().Stop ();
								TargetAnimalsLevel3 [i].GetComponent<Animation> ().animation.Play ("Idle");

						}
				}

				// Level 4 hides the level roots and shows all characters right away; its hunters
				// are spawned later in CameraToPlayer.
				if (StaticVariables.LevelCount == 4 && !IsWalking) {
						StaticVariables.TimeForWave = 240f;
						Lion_Manager.Instance.level2.SetActive (false);
						Lion_Manager.Instance.level1.SetActive (false);
						Lion_Manager.Instance.level5.SetActive (false);
						GameManager.Instance.All_characters.SetActive (true);

				}

		}


		/// <summary>
		/// Sets the opening shot for the current level through SmoothFollowOld's distance, height
		/// and target. Only level 1 also sets FirstHeightVal (to -2), and a LevelCount outside 1 to
		/// 5 leaves the camera unchanged.
		/// </summary>
		public void ObjectToView ()
		{
				if (StaticVariables.LevelCount == 1) {
						MainCamera.GetComponent<SmoothFollowOld> ().distance = 6.5f;
						MainCamera.GetComponent<SmoothFollowOld> ().height = 1f;
						MainCamera.GetComponent<SmoothFollowOld> ().FirstHeightVal = -2f;
						MainCamera.GetComponent<SmoothFollowOld> ().target = DinoTarget.transform;
						
				}
				if (StaticVariables.LevelCount == 2) {
						GetComponent<SmoothFollowOld> ().distance = 2.48f;
						GetComponent<SmoothFollowOld> ().height = .67f;
						GetComponent<SmoothFollowOld> ().target = GameManager.Instance.hunter.transform;
				}

				if (StaticVariables.LevelCount == 3) {

						MainCamera.GetComponent<SmoothFollowOld> ().distance = 3.34f;
						MainCamera.GetComponent<SmoothFollowOld> ().height = .67f;
						MainCamera.GetComponent<SmoothFollowOld> ().target = TargetPositionsLevel3 [0].transform;
						// Level 3 frames target position 0 first. One second later, Invoke calls
						// Deer by name to cut closer to target position 1 (distance 2.48 instead
						// of 3.34), so renaming Deer would silently stop this cut.
						Invoke ("Deer", 1f);
				}
				if (StaticVariables.LevelCount == 4) {
						GetComponent<SmoothFollowOld> ().distance = 2.48f;
						GetComponent<SmoothFollowOld> ().height = .67f;
						MainCamera.GetComponent<SmoothFollowOld> ().target = GameManager.Instance.hunter.transform;
				}

				if (StaticVariables.LevelCount == 5) {
						GetComponent<SmoothFollowOld> ().distance = 2.48f;
						GetComponent<SmoothFollowOld> ().height = .67f;
						GetComponent<SmoothFollowOld> ().target = GameManager.Instance.hunter.transform;
				}
		}

		/// <summary>
		/// Frames target position 0 with the same distance and height that level 3 opens with.
		/// </summary>
		void wolf ()
		{
				MainCamera.GetComponent<SmoothFollowOld> ().distance = 3.34f;
				MainCamera.GetComponent<SmoothFollowOld> ().height = .67f;
				MainCamera.GetComponent<SmoothFollowOld> ().target = TargetPositionsLevel3 [0].transform;
		}

		void Deer ()
		{
				MainCamera.GetComponent<SmoothFollowOld> ().distance = 2.48f;
				MainCamera.GetComponent<SmoothFollowOld> ().height = .67f;
				MainCamera.GetComponent<SmoothFollowOld> ().target = TargetPositionsLevel3 [1].transform;
		}

		/// <summary>
		/// Waits t seconds of scaled time, then shows the objective at index LevelCount - 1 (level
		/// 3 gives Objectives[2]) along with the shared objective image and the OK button. Level 5
		/// needs at least five Objectives.
		/// </summary>
		IEnumerator ObjectiveCheck (float t)
		{
				yield return new WaitForSeconds (t);
				if (StaticVariables.LevelCount == 1) {

						Objectives [0].SetActive (true);
						GameManager.Instance.objectice_Image.SetActive (true);
						OkDinoBtn.SetActive (true);
						

				}
				if (StaticVariables.LevelCount == 2) {
						Objectives [1].SetActive (true);
						GameManager.Instance.objectice_Image.SetActive (true);
						OkDinoBtn.SetActive (true);

				}

				if (StaticVariables.LevelCount == 3) {
						Objectives [2].SetActive (true);
						GameManager.Instance.objectice_Image.SetActive (true);
						OkDinoBtn.SetActive (true);

				}

				if (StaticVariables.LevelCount == 4) {
						Objectives [3].SetActive (true);
						GameManager.Instance.objectice_Image.SetActive (true);
						OkDinoBtn.SetActive (true);

				}

				if (StaticVariables.LevelCount == 5) {
						Objectives [4].SetActive (true);
						GameManager.Instance.objectice_Image.SetActive (true);
						OkDinoBtn.SetActive (true);

				}

		}

		/// <summary>
		/// Undoes what ObjectiveCheck showed; indexing by LevelCount - 1 requires LevelCount to be
		/// between 1 and the length of Objectives.
		/// </summary>
		public void ControlInActive ()
		{
				GameManager.Instance.objectice_Image.SetActive (false);
				OkDinoBtn.SetActive (false);
				Objectives [StaticVariables.LevelCount - 1].SetActive (false);
				
		}

		/// <summary>
		/// The steps before the switch run for any AnimalId. The per-level setup, the HUD and the
		/// camera move run only when AnimalId is 3, and the camera target and Animals entry then
		/// both use index AnimalId - 1 = 2.
		/// </summary>
		public void CameraToPlayer ()
		{
				AudioScript.Instance.ButtonSound ();
				ControlInActive ();

				GameManager.Instance.buttons.SetActive (true);
				IsWalking = true;
				DinoSphere.SetActive (true);

				switch (StaticVariables.AnimalId) {

				case 3:
						#region Dino Level 1
                        
						// Level 1 puts one hunter on every spawn point without reading or setting
						// Position_Status occupancy. Its 100-point target is the same threshold
						// CompletionLevelOfDino tests against PointScore.
						if (StaticVariables.LevelCount == 1) {
								StaticVariables.maxPoints = 100;
								GameManager.Instance.SetPointsDeathsHunts ();
								GameManager.Instance.helth_bar.SetActive (true);
								for (int i = 0; i < GameManager.Instance.Positions.Length; i++) {
										GameObject hunter = Instantiate (GameManager.Instance.hunterToinstantiate, GameManager.Instance.Positions [i].transform.position, Quaternion.identity) as GameObject;


								}
								Lion_Manager.Instance.PointsText.SetActive (true);
						}
						#endregion


						#region Dino Level 4
                        
						// Level 4 repeats level 1's spawning with a 250-point target and a 240
						// wave time.
						if (StaticVariables.LevelCount == 4) {
								StaticVariables.maxPoints = 250;
								GameManager.Instance.SetPointsDeathsHunts ();
								GameManager.Instance.helth_bar.SetActive (true);
								StaticVariables.TimeForWave = 240f;
								
								for (int i = 0; i < GameManager.Instance.Positions.Length; i++) {
										GameObject hunter = Instantiate (GameManager.Instance.hunterToinstantiate, GameManager.Instance.Positions [i].transform.position, Quaternion.identity) as GameObject;
										
										
								}
								Lion_Manager.Instance.PointsText.SetActive (true);

						}
						#endregion



						#region Dino Level 3

						// Level 3's targets of 2 deer and 1 wolf match the DeerScore >= 2 and
						// WolfScore >= 1 test in CompletionLevelOfDino. The animals halted in
						// Start start walking here.
						if (StaticVariables.LevelCount == 3) {
								StaticVariables.TimeForWave = 300f;
								for (int i = 0; i < TargetAnimalsLevel3.Length; i++) {
										TargetAnimalsLevel3 [i].GetComponentInParent<hoMove> ().StartMove ();
										TargetAnimalsLevel3 [i].GetComponent<Animation> ().animation.Play ("walk");

								}
								StaticVariables.maxDeers = 2;
								StaticVariables.maxWolfs = 1;
								GameManager.Instance.SetPointsDeathsHunts ();
								Lion_Manager.Instance.deerScoreTxtActive.SetActive (true);
								Lion_Manager.Instance.WolfScoreTxtActive.SetActive (true);
						}

						#endregion

						#region Dino Level 2
						if (StaticVariables.LevelCount == 2) {
								// The win test for level 2 needs hunterScore to equal exactly this
								// 3.
								StaticVariables.maxHunter = 3;
								GameManager.Instance.SetPointsDeathsHunts ();
								GameManager.Instance.helth_bar.SetActive (true);
								StaticVariables.TimeForWave = 300f;

								Lion_Manager.Instance.hunterTxt.gameObject.SetActive (true);
			
								// Makes 2 passes, each trying every spawn point once from a random
								// one on and placing one hunter on the first free one. Range's
								// upper bound is exclusive, so any position can be the first.
								// Only a pass that finds every point occupied spawns nothing.
								for (int d = 0; d < 2; d++) {
										int first = UnityEngine.Random.Range (0, GameManager.Instance.Positions.Length);
										for (int i = 0; i < GameManager.Instance.Positions.Length; i++) {
				
												int random = (first + i) % GameManager.Instance.Positions.Length;
												if (GameManager.Instance.Positions [random].GetComponent<Position_Status> ().IsAlreadyOccupied == false) {
														GameObject hunter = Instantiate (GameManager.Instance.hunterToinstantiate, GameManager.Instance.Positions [random].transform.position, Quaternion.identity) as GameObject;
														GameManager.Instance.Positions [random].GetComponent<Position_Status> ().IsAlreadyOccupied = true;
					
					
														break;
												}
				
										}
								}





				
						}



						#endregion


						#region Dino Level 5
						if (StaticVariables.LevelCount == 5) {
								// The win test for level 5 needs hunterScore to equal exactly this
								// 5.
								StaticVariables.maxHunter = 5;
								GameManager.Instance.SetPointsDeathsHunts ();
								GameManager.Instance.helth_bar.SetActive (true);
								StaticVariables.TimeForWave = 300f;
								Lion_Manager.Instance.hunterTxt.gameObject.SetActive (true);
								
								// Uses the same placement scheme as level 2, but with four passes,
								// so at most four hunters are placed here. For example, with 6
								// points and first = 4, a pass checks 4, 5, 0, 1, 2 and 3 in turn
								// and stops at the first one that is free.
								for (int d = 0; d < 4; d++) {
										int first = UnityEngine.Random.Range (0, GameManager.Instance.Positions.Length);
										for (int i = 0; i < GameManager.Instance.Positions.Length; i++) {
												
												int random = (first + i) % GameManager.Instance.Positions.Length;
												if (GameManager.Instance.Positions [random].GetComponent<Position_Status> ().IsAlreadyOccupied == false) {
														GameObject hunter = Instantiate (GameManager.Instance.hunterToinstantiate, GameManager.Instance.Positions [random].transform.position, Quaternion.identity) as GameObject;
														GameManager.Instance.Positions [random].GetComponent<Position_Status> ().IsAlreadyOccupied = true;
														
														
														break;
												}
												
										}
								}
						}
						#endregion




						// Runs for every level. The camera leaves the level's opening shot for the
						// animal's target at distance 5 and height 3.67, and FirstHeightVal goes
						// back to 0 from level 1's -2.
						GameManager.Instance.PauseButton.SetActive (true);
						GameManager.Instance.TimeBar.SetActive (true);
						GameManager.Instance.timeTxt.SetActive (true);
						MainCamera.GetComponent<SmoothFollowOld> ().target = GameManager.Instance.targetPositions [StaticVariables.AnimalId - 1].transform;                  
						MainCamera.GetComponent<SmoothFollowOld> ().distance = 5f;
						MainCamera.GetComponent<SmoothFollowOld> ().height = 3.67f;
						MainCamera.GetComponent<SmoothFollowOld> ().FirstHeightVal = 0f;                    
						GameManager.Instance.Animals [StaticVariables.AnimalId - 1].SetActive (true);
						GameManager.Instance.All_characters.gameObject.SetActive (true);

						break;

				}

		}

		/// <summary>
		/// Freezes scaled time after half a second; because WaitForSeconds counts scaled time, this
		/// only finishes while timeScale is above 0.
		/// </summary>
		IEnumerator timeScaleEnd ()
		{
				yield return new WaitForSeconds (.5f);
				Time.timeScale = 0;
		}
		#region Level Completion
		/// <summary>
		/// Called every frame from Update. A level is won only while TimeForWave is above 0.05 and
		/// the level's score target is met. IsLevelCompleted latches the first win so the panel,
		/// save and ad happen once, and IsGameOver blocks any win after the fail branch has fired.
		/// </summary>
		public void CompletionLevelOfDino ()
		{
                
				if (StaticVariables.IsGameOver)
						return;
				if (StaticVariables.LevelCount == 1 && StaticVariables.TimeForWave > .05f && Lion_Manager.Instance.PointScore >= 100) {
						#region Level1
                        

                 
				
						if (!StaticVariables.IsLevelCompleted) {
								StaticVariables.IsLevelCompleted = true;
								GameManager.Instance.objectice_Image.SetActive (true);
								GameManager.Instance.LevelCompletionText [0].SetActive (true);
								GameManager.Instance.OkBynCompleteLevel.SetActive (true);
								GameManager.Instance.PauseButton.SetActive (false);
								
								GameManager.Instance.buttons.SetActive (false);
								// Saves the next unlocked level number, unless a higher one is saved.
								PlayerPrefs.SetInt (StaticVariables.DinoPrefs, Mathf.Max (2, PlayerPrefs.GetInt (StaticVariables.DinoPrefs)));
                                AdMob.showInterstitial();
								StartCoroutine (timeScaleEnd ());

						}
						#endregion
				}

				// Level 2 is won when hunterScore equals 3, the maxHunter value set in
				// CameraToPlayer.
				if (StaticVariables.LevelCount == 2 && StaticVariables.TimeForWave > .05f && GameManager.Instance.hunterScore == 3) {
						#region Level2
                        
						
						if (!StaticVariables.IsLevelCompleted) {
				
								StaticVariables.IsLevelCompleted = true;
								GameManager.Instance.objectice_Image.SetActive (true);
								GameManager.Instance.LevelCompletionText [1].SetActive (true);
								GameManager.Instance.OkBynCompleteLevel.SetActive (true);
								GameManager.Instance.PauseButton.SetActive (false);
								
								GameManager.Instance.buttons.SetActive (false);
								// This uses the same Max rule as level 1. For example, if 4 is
								// saved and level 2 is finished, Max(3, 4) = 4 is kept, so
								// replaying an earlier level never lowers progress.
								PlayerPrefs.SetInt (StaticVariables.DinoPrefs, Mathf.Max (3, PlayerPrefs.GetInt (StaticVariables.DinoPrefs)));
		                       AdMob.showInterstitial();
								StartCoroutine (timeScaleEnd ());
				
						}
						#endregion
				}

				if (StaticVariables.LevelCount == 3 && StaticVariables.TimeForWave > .05f && Lion_Manager.Instance.DeerScore >= 2 && Lion_Manager.Instance.WolfScore >= 1) {
						#region Level3
                        
				
						if (!StaticVariables.IsLevelCompleted) {
								StaticVariables.IsLevelCompleted = true;
								GameManager.Instance.objectice_Image.SetActive (true);
								GameManager.Instance.LevelCompletionText [2].SetActive (true);
								GameManager.Instance.OkBynCompleteLevel.SetActive (true);
								GameManager.Instance.PauseButton.SetActive (false);
								
								GameManager.Instance.buttons.SetActive (false);
								PlayerPrefs.SetInt (StaticVariables.DinoPrefs, Mathf.Max (4, PlayerPrefs.GetInt (StaticVariables.DinoPrefs)));
		                        AdMob.showInterstitial();
								StartCoroutine (timeScaleEnd ());
				
						}
						#endregion
				}

				if (StaticVariables.LevelCount == 4 && StaticVariables.TimeForWave > .05f && Lion_Manager.Instance.PointScore >= 250) {
						#region Level4

						
						if (!StaticVariables.IsLevelCompleted) {

								StaticVariables.IsLevelCompleted = true;
								GameManager.Instance.objectice_Image.SetActive (true);
								GameManager.Instance.LevelCompletionText [3].SetActive (true);
								GameManager.Instance.OkBynCompleteLevel.SetActive (true);
								GameManager.Instance.buttons.SetActive (false);

								PlayerPrefs.SetInt (StaticVariables.DinoPrefs, Mathf.Max (5, PlayerPrefs.GetInt (StaticVariables.DinoPrefs)));
								GameManager.Instance.PauseButton.SetActive (false);
								AdMob.showInterstitial();
								StartCoroutine (timeScaleEnd ());
							
						}
						#endregion
				}


				if (StaticVariables.LevelCount == 5 && StaticVariables.TimeForWave > .05f && GameManager.Instance.hunterScore == 5) {
						#region Level5

						
						if (!StaticVariables.IsLevelCompleted) {
								
								StaticVariables.IsLevelCompleted = true;
								GameManager.Instance.objectice_Image.SetActive (true);
								GameManager.Instance.LevelCompletionText [4].SetActive (true);
								GameManager.Instance.OkBynCompleteLevel.SetActive (true);
								GameManager.Instance.PauseButton.SetActive (false);
								
								GameManager.Instance.buttons.SetActive (false);
								// Level 5 writes 6 outright, without a Max against the saved
								// value.
								PlayerPrefs.SetInt (StaticVariables.DinoPrefs, 6);
								AdMob.showInterstitial();
								StartCoroutine (timeScaleEnd ());
							
						}
						#endregion
				}
	

		}
		#endregion


// Update is called once per frame
		void Update ()
		{
				// The win check runs before the fail check. If the target is met in the same frame
				// the timer drops below 1, IsLevelCompleted is already set and failing is skipped;
				// for example, TimeForWave 0.5 still wins because 0.5 > 0.05.
				CompletionLevelOfDino ();
				// The fail branch latches through IsGameOver, which also makes
				// CompletionLevelOfDino return early from then on.
				if (StaticVariables.TimeForWave < 1f && !StaticVariables.IsGameOver && !StaticVariables.IsLevelCompleted) {
						StaticVariables.IsGameOver = true;
			
						GameManager.Instance.objectice_Image.SetActive (true);
						GameManager.Instance.LevelFail.SetActive (true);
			
						GameManager.Instance.okFail.SetActive (true);
						GameManager.Instance.buttons.SetActive (false);
						GameManager.Instance.RestartBtn.SetActive (true);
						GameManager.Instance.PauseButton.SetActive (false);
                        AdMob.showInterstitial();
						StartCoroutine (timeScaleEnd ());
				}

		}
}
