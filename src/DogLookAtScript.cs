/*
 * Each frame, for levels below 5, turns this object around its vertical axis to face that level's
 * target, keeping its own height.
 */
using UnityEngine;

public class DogLookAtScript : MonoBehaviour
{
		public GameObject[] TargetObject;
// Use this for initialization
		void Start ()
		{

		}
	
		void Update ()
		{
				if (StaticVariables.LevelCount < 5) {
						transform.LookAt (new Vector3 (TargetObject [StaticVariables.LevelCount - 1].transform.position.x, transform.position.y, TargetObject [StaticVariables.LevelCount - 1].transform.position.z));
			
			
			
				}
	
		}
}
