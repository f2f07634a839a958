/*
 * Sets up free-roam play for the chosen animal while the saved mode value is 0. Each frame it
 * hides the level-specific objects, the time HUD and the health bar and shows the controls and all
 * characters. It then points the follow camera at the selected animal with that animal's own
 * distance and height and enables that animal.
 */
using UnityEngine;
using HutongGames.PlayMaker;
public class FreeMode : MonoBehaviour
{
public Camera MainCamera;
public GameObject hunterTohide;
// Use this for initialization
void Start ()
{
		// Clears the shared player-dead flag so that a free-mode run starts with the player alive.
		StaticVariables.IsPlayerDead = false;


}

// Update is called once per frame
void Update ()
{
		// Mode 0 means free mode. PlayerPrefs.GetInt returns 0 for a key that was never saved, so
		// this setup also runs in that case. Nothing here latches, so all of it is reapplied every
		// frame while the value stays 0.
		if (PlayerPrefs.GetInt (StaticVariables.Mode) == 0) {
				hunterTohide.SetActive (false);
				dog_manager.Instance.LionsLevel.SetActive (false);
				GameManager.Instance.MiniMap.enabled = false;
				GameManager.Instance.buttons.SetActive (true);

				GameManager.Instance.TimeBar.SetActive (false);
				GameManager.Instance.PauseButton.SetActive (true);

		
				// CheetahSphere and JumpBtn are shown for every animal first; the switch below
				// then hides the jump button again for animals 3 and 4.
				GameManager.Instance.CheetahSphere.SetActive (true);
				GameManager.Instance.JumpBtn.SetActive (true);
				GameManager.Instance.timeTxt.SetActive (false);
		
				GameManager.Instance.All_characters.SetActive (true);
				
				GameManager.Instance.truck.SetActive (false);
			GameManager.Instance.helth_bar.SetActive (false);
				// AnimalId 1 to 5 picks the camera target and the animal to enable, both at index
				// AnimalId - 1 (4 uses targetPositions[3] and Animals[3]). Any other value matches
				// no case, so only the shared setup above applies.
				switch (StaticVariables.AnimalId) {
			
						#region Lion
			
				case 1:
						MainCamera.GetComponent<SmoothFollowOld> ().target = GameManager.Instance.targetPositions [StaticVariables.AnimalId - 1].transform;                  
						MainCamera.GetComponent<SmoothFollowOld> ().distance = 2.58f;
						MainCamera.GetComponent<SmoothFollowOld> ().height = 0.94f;
						GameManager.Instance.JumpBtn.SetActive (true);				
						GameManager.Instance.Animals [StaticVariables.AnimalId - 1].SetActive (true);
						break;
				#endregion
				#region Cheetah
			
				case 2:
			
						MainCamera.GetComponent<SmoothFollowOld> ().target = GameManager.Instance.targetPositions [StaticVariables.AnimalId - 1].transform;                  
						MainCamera.GetComponent<SmoothFollowOld> ().distance = 3.61f;
						MainCamera.GetComponent<SmoothFollowOld> ().height = 1.19f;
						GameManager.Instance.JumpBtn.SetActive (true);			
						GameManager.Instance.Animals [StaticVariables.AnimalId - 1].SetActive (true);
			
						break;
				#endregion
			
				#region Dinosaur
			
				// Uses the same camera values as Dino_Manager.CameraToPlayer, including setting
				// FirstHeightVal to 0, which the other cases leave unchanged.
				case 3:
						MainCamera.GetComponent<SmoothFollowOld> ().target = GameManager.Instance.targetPositions [StaticVariables.AnimalId - 1].transform;                  
						MainCamera.GetComponent<SmoothFollowOld> ().distance = 5f;
						MainCamera.GetComponent<SmoothFollowOld> ().height = 3.67f;
						MainCamera.GetComponent<SmoothFollowOld> ().FirstHeightVal = 0f;                    
						GameManager.Instance.JumpBtn.SetActive (false);			
						GameManager.Instance.Animals [StaticVariables.AnimalId - 1].SetActive (true);
			
						break;
				#endregion
			
				#region Elephant
			
				case 4:
						MainCamera.GetComponent<SmoothFollowOld> ().target = GameManager.Instance.targetPositions [StaticVariables.AnimalId - 1].transform;                  
						MainCamera.GetComponent<SmoothFollowOld> ().distance = 4.99f;
						MainCamera.GetComponent<SmoothFollowOld> ().height = 4.99f;
			
						GameManager.Instance.JumpBtn.SetActive (false);			
						GameManager.Instance.Animals [StaticVariables.AnimalId - 1].SetActive (true);
						break;
				#endregion
			
				#region Tiger
			
				case 5:
						MainCamera.GetComponent<SmoothFollowOld> ().target = GameManager.Instance.targetPositions [StaticVariables.AnimalId - 1].transform;                  
						MainCamera.GetComponent<SmoothFollowOld> ().distance = 2.76f;
						MainCamera.GetComponent<SmoothFollowOld> ().height = 1.11f;
						GameManager.Instance.JumpBtn.SetActive (true);				
						GameManager.Instance.Animals [StaticVariables.AnimalId - 1].SetActive (true);
			
			
						break;
				#endregion
				}
		}
		

		

		
}
}
