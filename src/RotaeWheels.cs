using UnityEngine;

public class RotaeWheels : MonoBehaviour {
	private float speed = 3;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Spins only while the joystick reports movement. Example: 360 * 3 = 1080 degrees per
		// second.
		if (StaticVariables.IsRotating) {
						this.transform.Rotate (new Vector3 (360, 0, 0) * speed * Time.deltaTime);
				}
	}
}
