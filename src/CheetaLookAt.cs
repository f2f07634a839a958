using UnityEngine;

public class CheetaLookAt : MonoBehaviour
{
	public GameObject TargetObject;
	// Use this for initialization

	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Turns only on the level with LevelCount 1, and only about the vertical axis, because the
		// target's height is replaced by this object's own.
		if (StaticVariables.LevelCount == 1) {
			transform.LookAt (new Vector3 (TargetObject.transform.position.x, transform.position.y, TargetObject.transform.position.z));
		}
	}
}
