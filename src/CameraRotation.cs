using UnityEngine;

public class CameraRotation : MonoBehaviour {
	public Transform target;
	Vector3 point;
	float speedMod=5.0f;
	// Use this for initialization
	void Start () {
		GameManager.Instance.PauseButton.SetActive (false);
		// AnimalId is 1-based, so AnimalId 1 selects Animals[0].
		target = GameManager.Instance.Animals [StaticVariables.AnimalId - 1].transform;
		// The pivot is taken once here, so the camera keeps circling that spot even if the animal
		// moves.
		point = target.transform.position;
		transform.LookAt (point);
	}
	
	// Update is called once per frame
	void Update () {
		// Turns 100 degrees per second about the world up axis (20 × speedMod 5).
		transform.RotateAround (point, new Vector3 (0.0f, 1.0f,0.0f), 20 * Time.deltaTime * speedMod);
	}
}
