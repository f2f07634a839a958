/*
 * Makes live deer and wolves within 15 units of this object run, by raising their hoMove speed to
 * 15 and playing their run clip.
 */
using UnityEngine;

public class deerANDWolfDistance : MonoBehaviour {
	public GameObject[] Deer;
	public GameObject[] Wolf;

	// Use this for initialization
	void Start () {
		// The level objects are enabled first, because FindGameObjectsWithTag returns only active
		// objects.
		Lion_Manager.Instance.level2.SetActive (true);
		Lion_Manager.Instance.level1.SetActive (true);
		Lion_Manager.Instance.level5.SetActive (true);

		Deer = GameObject.FindGameObjectsWithTag ("Deer");
		Wolf = GameObject.FindGameObjectsWithTag ("Wolf");
	}
	
	// Update is called once per frame
	void Update () {
		// With && binding tighter than ||, this runs when there are wolves and the dino is
		// walking, or whenever the lion's animals are walking.
		if (Wolf.Length > 0 && Dino_Manager.Instance.IsWalking==true || Lion_Manager.Instance.IswalkingAnimals == true) {
						foreach (GameObject g in Wolf) {
								// Each animal needs a DeerNdWolfDeadCheck component; dead ones are
								// skipped.
								if (g.gameObject.GetComponent<DeerNdWolfDeadCheck> ().isDead == false) {
					
										float TargetDistance = Vector3.Distance (g.transform.position, this.transform.position);

										if (TargetDistance < 15) {
												g.GetComponentInParent<hoMove> ().ChangeSpeed (15f);
												g.GetComponent<Animation> ().Play ("run");

										}
								}
						}
				}
		if (Deer.Length > 0 && Dino_Manager.Instance.IsWalking==true ||Lion_Manager.Instance.IswalkingAnimals == true) {
			foreach (GameObject g in Deer) {
				if (g.gameObject.GetComponent<DeerNdWolfDeadCheck>().isDead == false) {
					float TargetDistance = Vector3.Distance (g.transform.position, this.transform.position);
					if (TargetDistance < 15) {
						
						g.GetComponentInParent<hoMove> ().ChangeSpeed (15f);
						g.GetComponent<Animation> ().Play ("run");
							
					}
				}
			}
		}
	}
}
