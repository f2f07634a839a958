using UnityEngine;

public class Script_activeChecker : MonoBehaviour {

	// Use this for initialization
	void Start () {

		// The death flag, health and per-level flags are reset before the animal is enabled, so
		// neither the joystick, the health bar nor the animation carries over from an earlier run.
		StaticVariables.reset ();
		StaticVariables.IsPlayerDead = false;
		StaticVariables.HealthCount = 100;

		GameManager.Instance.Animals [StaticVariables.AnimalId - 1].SetActive (true);

		// The saved mode value 0 enables free roaming for animals 1 to 5.
		if (PlayerPrefs.GetInt (StaticVariables.Mode) == 0 && (StaticVariables.AnimalId == 1 || StaticVariables.AnimalId == 2 || StaticVariables.AnimalId == 3 || StaticVariables.AnimalId == 4 || StaticVariables.AnimalId == 5)) {
						GameObject.Find ("Main Camera").GetComponent<FreeMode> ().enabled = true;
				}

		// In mode 1 each AnimalId enables its own manager on Main Camera. These components must
		// start disabled.
		if (StaticVariables.AnimalId == 1 && PlayerPrefs.GetInt (StaticVariables.Mode) == 1) {
						GameObject.Find ("Main Camera").GetComponent<GameManager> ().enabled = true;
				}

		if (StaticVariables.AnimalId == 2 && PlayerPrefs.GetInt (StaticVariables.Mode) == 1) {
						GameObject.Find ("Main Camera").GetComponent<horse_manager> ().enabled = true;
				}

		if (StaticVariables.AnimalId == 3 && PlayerPrefs.GetInt (StaticVariables.Mode) == 1) {
						GameObject.Find ("Main Camera").GetComponent<Dino_Manager> ().enabled = true;
				}

		if (StaticVariables.AnimalId == 4 && PlayerPrefs.GetInt (StaticVariables.Mode) == 1) {
						GameObject.Find ("Main Camera").GetComponent<Lion_Manager> ().enabled = true;
				}
		if (StaticVariables.AnimalId == 5 && PlayerPrefs.GetInt (StaticVariables.Mode) == 1) {
						GameObject.Find ("Main Camera").GetComponent<dog_manager> ().enabled = true;
				}
	}
	
	// Update is called once per frame
	void Update () {

	}
}
