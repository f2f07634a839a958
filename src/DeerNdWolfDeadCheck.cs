using UnityEngine;

/// <summary>
/// Marked dead by Collision_detection when a deer or wolf is killed.
/// </summary>
public class DeerNdWolfDeadCheck : MonoBehaviour {
	public bool isDead;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
