using UnityEngine;

/// <summary>
/// Per-object flag that records whether this object has already been hit.
/// </summary>
public class IsAlreadyhitScript : MonoBehaviour {

    public bool IsAlreadyHit;

	// Use this for initialization
	void Start () {
   
	}
	
	// Update is called once per frame
	void Update () {
   
	}
}
