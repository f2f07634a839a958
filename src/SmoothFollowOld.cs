using UnityEngine;

/// <summary>
/// The follow camera: each frame it places its camera distance behind and height above its target,
/// turned by angle_offsetX about the target's heading, looking at the target raised by
/// FirstHeightVal.
/// </summary>
public class SmoothFollowOld : MonoBehaviour {
	public Transform target;
	public float distance = 10f;
	public float height = 5f;
	public float FirstHeightVal;
	public float angle_offsetX;

	void LateUpdate () {
		if (!target)
			return;
		Quaternion heading = Quaternion.Euler (0, target.eulerAngles.y + angle_offsetX, 0);
		transform.position = target.position - heading * Vector3.forward * distance + Vector3.up * height;
		transform.LookAt (target.position + Vector3.up * FirstHeightVal);
	}
}
