/*
 * Stores this object's GUITexture component in a private field at Start.
 */
using UnityEngine;

public class MultiresolutionObject : MonoBehaviour {

	private GUITexture texture;
	
	void Start () {
		texture =  transform.GetComponent<GUITexture>();
	}
}
