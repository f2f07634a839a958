using UnityEngine;

/// <summary>
/// Per-hunter flag that marks whether this hunter is still alive.
/// </summary>
public class Hunter_Status : MonoBehaviour {


    public bool Alive = true;

	// Use this for initialization
	void Start () {
   

	}
	
	// Update is called once per frame
	void Update () {
    
	}
}
