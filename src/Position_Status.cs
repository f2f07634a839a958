using UnityEngine;

public class Position_Status : MonoBehaviour {
	/// <summary>
	/// Shows whether this position is already taken.
	/// </summary>
	public bool IsAlreadyOccupied = false;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}

}
