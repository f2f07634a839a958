/*
 * Makes a fleeing target run once the dog comes within 15 units: the Thief set in the inspector on
 * level 1, or the object tagged "Idiotmen" on level 4.
 */
using UnityEngine;

public class ThiefDistance : MonoBehaviour {

	// Use this for initialization

	public Transform Thief;
	public Transform Men;
	void Start () {
		// The tagged object is looked up only at Start, and only if the walk animation has already
		// played by then.
		if (StaticVariables.LevelCount == 4 && StaticVariables.AnimalId == 5 && dog_manager.Instance.IsAnimationWalkPlayed == true) {
				
				Men = GameObject.FindWithTag ("Idiotmen").transform;
				}
	}
	
	// Update is called once per frame
	void Update () {
		if (StaticVariables.LevelCount == 1 && StaticVariables.AnimalId == 5 && Thief != null && dog_manager.Instance.IsAnimationWalkPlayed == true) {
				float TargetDistance = Vector3.Distance (Thief.transform.position, this.transform.position);
				// Under 15 units, the target's hoMove gets speed 15 and plays Run.
				if (TargetDistance < 15) {
						Thief.GetComponentInParent<hoMove> ().ChangeSpeed (15f);
						Thief.animation.Play ("Run");
	
				}
		}

		   
		if (StaticVariables.LevelCount == 4 && StaticVariables.AnimalId == 5 && Men != null && dog_manager.Instance.IsAnimationWalkPlayed == true) {
			 float TargetDistance = Vector3.Distance (Men.transform.position, this.transform.position);
				if (TargetDistance < 15) {
					Men.GetComponentInParent<hoMove> ().ChangeSpeed (15f);
					Men.animation.Play ("Run");
					
				}
		}
	}
}
