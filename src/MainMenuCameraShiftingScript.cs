using UnityEngine;

public class MainMenuCameraShiftingScript : MonoBehaviour {
	public GameObject[] CameraFollowPositions;
	private int CameraIndex=0;

	// Use this for initialization
	void Start () {
		InvokeRepeating ("ChangeCamera", 2f, 5f);
	}
	
	// Update is called once per frame
	void Update () {}

	/// <summary>
	/// Steps through CameraFollowPositions in order and wraps to 0 after the last. It first runs 2
	/// seconds after Start, then every 5 seconds.
	/// </summary>
	void ChangeCamera()
	{
		CameraIndex++;

		if (CameraIndex > CameraFollowPositions.Length - 1) {
			CameraIndex=0;		
		}
		gameObject.GetComponent<SmoothFollow> ().target = CameraFollowPositions [CameraIndex].transform; 
	}
}
