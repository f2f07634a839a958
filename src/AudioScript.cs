/*
 * A singleton on the "Main Camera" object, found on first access, that plays one-shot clips
 * through its own AudioSource. The button clip plays on every call. The other five play only while
 * the source is silent, so a call made during any sound is dropped rather than queued.
 */
using UnityEngine;

public class AudioScript : MonoBehaviour
{
	public AudioClip BtnClip;
	public AudioClip AkShot;
	public AudioClip Enemy;
	public AudioClip DeerClip;
	public AudioClip Crash;
	public AudioClip Signal;
	private static AudioScript instance;
	
	public static AudioScript Instance {
		get {
			if (instance == null) {
				instance = GameObject.Find ("Main Camera").GetComponent<AudioScript> ();
			}
			return instance;
		}
	}

	public void ButtonSound ()
	{
		audio.PlayOneShot (BtnClip);
	}

	public void Ak47Shot ()
	{
		if (!audio.isPlaying)
			audio.PlayOneShot (AkShot);
	}

	public void EnemySound ()
	{
		if (!audio.isPlaying)
			audio.PlayOneShot (Enemy);
	}

	public void DeerDeathSound ()
	{
		if (!audio.isPlaying)
			audio.PlayOneShot (DeerClip);
	}

	public void CrashSound ()
	{
		if (!audio.isPlaying) 
			audio.PlayOneShot (Crash);
	}

	public void SignailSound ()
	{
		if (!audio.isPlaying)
			audio.PlayOneShot (Signal);
	}

	// Use this for initialization
	void Start ()
	{
	
	}
}
