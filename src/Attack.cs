/*
 * On iOS or Android, a touch that begins over a collider tagged "AttackBtn" makes the Player play
 * its "Attack" clip. A coroutine then returns it to "Idle" once that clip's length has passed. The
 * shared flag StaticVariables.isHorseAnimatingJumporRearUp stays true for that span. Start must
 * find Player before any attack.
 */
using UnityEngine;
using System.Collections;

public class Attack : MonoBehaviour
{
	private RaycastHit hit;
	private Ray ray;
	public GameObject Player;
	// Use this for initialization
	void Start ()
	{
		Player = GameObject.FindWithTag ("Player");

	}

	// Update is called once per frame
	void Update ()
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android) 
		{

			// if there is any input event
			
			if (Input.touchCount > 0) {
				// Only the first touch is read, and only in its Began phase, so one tap gives one
				// attack.
				var touch = Input.touches [0];
				switch (touch.phase) {
				case TouchPhase.Began:
					OnTouchBegan (touch.position);
					break;
				}
			}
		}
	}
	void OnTouchBegan (Vector3 screenPos)
	{
		var ray = Camera.main.ScreenPointToRay (screenPos);
		RaycastHit hit;

		if (Physics.Raycast (ray, out hit)) {
			if (hit.collider.gameObject.tag == "AttackBtn") {
				AttackAnimation ();
			}
		}
	}
	public	void AttackAnimation ()
	{
		StaticVariables.isHorseAnimatingJumporRearUp = true;
		Player.animation.Stop ();
		Player.animation.Play ("Attack");
		StartCoroutine (IdleAnimation ());
	}
	IEnumerator IdleAnimation ()
	{
		yield return new WaitForSeconds (Player.animation ["Attack"].length);
		StaticVariables.isHorseAnimatingJumporRearUp = false;
		Player.animation.Play ("Idle");
	}	
}
