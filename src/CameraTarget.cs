using UnityEngine;

public class CameraTarget : MonoBehaviour {
	public Transform target;
	private Vector3 distance;
	
	// Use this for initialization
	void Start () {
		
		GameManager.Instance.player=GameManager.Instance.Animals[StaticVariables.AnimalId-1].transform;
		target=GameManager.Instance.player;
		
	}
	
	// Update is called once per frame
	void Update () {
		// Follows the animal on x and z only; the height set in the scene is kept.
		transform.position = new Vector3 (target.transform.position.x, transform.position.y,target.transform.position.z);
	}
}
