/*
 * Draws an empty GUI box over this camera's viewport, turning its bottom-up pixel rect into GUI's
 * top-down coordinates.
 */
using UnityEngine;

public class border : MonoBehaviour {

	public Camera cam;
	
	private GUISkin mySkin;
	void OnGUI()
	{     if((bool)mySkin)
		GUI.skin=mySkin;
		cam = camera;
		GUI.Box(new Rect(cam.pixelRect.x,Screen.height-cam.pixelRect.yMax,cam.pixelWidth,cam.pixelHeight),string.Empty);
	}
	
	
	
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
