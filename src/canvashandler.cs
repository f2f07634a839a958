/*
 * Counts the wave time down and shows it as mm:ss in this object's Text.
 */
using UnityEngine;
using UnityEngine.UI;

public class canvashandler : MonoBehaviour {

	public Text TimerMinutesText;
	public float Timing;
	private float TimerForMinutes;
	private float TimerForSeconds;
	public bool RestartTimer = false;

	// Use this for initialization
	void Start () {
		TimerMinutesText = gameObject.GetComponent<Text> ();
		Timing = StaticVariables.TimeForWave;
	}
	
	// Update is called once per frame
	void Update () {
		if (RestartTimer==false) {
			if (StaticVariables.isGameSlow == false) {
				Timing -= Time.deltaTime;
				// The shared TimeForWave also counts down, so a restart takes up the time left
				// rather than the full wave.
				StaticVariables.TimeForWave -= Time.deltaTime;
			}
			TimerForMinutes = Mathf.Floor (Timing / 60);
			// Example: 125.7 seconds gives 2 and 5, shown as "02:05".
			TimerForSeconds = Mathf.Floor (Timing % 60);
      TimerMinutesText.text = TimerForMinutes.ToString ("00") + ":" + TimerForSeconds.ToString ("00");

				} else {
						// A restart reloads the shared time and skips the countdown for that
						// frame.
						Timing = StaticVariables.TimeForWave;
						RestartTimer = false;
				}



	}
}
