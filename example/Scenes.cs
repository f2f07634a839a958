// The host's part: the game's scenes, built as the scene files would hold them. Each script's
// inspector fields are filled with blank placeholders named after the field; only what the code
// needs beyond that (tags, the components it looks up, positions, parents) is written out here.
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	const int ArrayLength = 6;

	public static void Register ()
	{
		Engine.AddScene ("SplashScreen", SplashScreenScene);
		Engine.AddScene ("MainMenuScene", MainMenuScene);
		Engine.AddScene ("ModeSelection", ModeSelectionScene);
		Engine.AddScene ("AnimalSelection", AnimalSelectionScene);
		Engine.AddScene ("LevelSelection", LevelSelectionScene);
		Engine.AddScene ("ChallengeMode", ChallengeModeScene);
		Engine.AddScene ("iTweenSamples", ITweenSamplesScene);
	}

	static GameObject Object (string name, params Type[] components)
	{
		GameObject go = new GameObject (name);
		foreach (Type t in components)
			go.AddComponent (t);
		return go;
	}

	static GameObject Object (string name, Vector3 position, Transform parent, params Type[] components)
	{
		GameObject go = Object (name, components);
		go.transform.SetParent (parent, false);
		go.transform.position = position;
		return go;
	}

	/// <summary>The camera that the scripts find by name, with the game's sound source.</summary>
	static GameObject MainCamera (params Type[] scripts)
	{
		GameObject go = Object ("Main Camera", typeof(Camera), typeof(AudioSource), typeof(AudioScript));
		go.tag = "MainCamera";
		foreach (Type t in scripts)
			go.AddComponent (t);
		return go;
	}

	/// <summary>Fills every script's unset inspector fields with placeholders named after the field.</summary>
	static void FillFields ()
	{
		foreach (GameObject g in Engine.SceneObjects)
			foreach (Component c in g.GetComponents<Component> ())
				if (c is MonoBehaviour && c.GetType ().Assembly == typeof(StaticVariables).Assembly)
					foreach (FieldInfo f in c.GetType ().GetFields (BindingFlags.Public | BindingFlags.Instance)) {
						object v = f.GetValue (c);
						if (v is UnityEngine.Object o ? o == null : v == null)
							f.SetValue (c, Placeholder (f.FieldType, f.Name));
					}
	}

	// The fields a scene file sets: objects, groups, panels and sound clips.
	static object Placeholder (Type type, string name)
	{
		if (type == typeof(GameObject[])) {
			GameObject[] array = new GameObject[ArrayLength];
			for (int i = 0; i < array.Length; i++)
				array [i] = (GameObject)Placeholder (typeof(GameObject), name + "[" + i + "]");
			return array;
		}
		if (type == typeof(GameObject)) {
			// Panels and groups are hidden until the scripts show them.
			GameObject go = new GameObject (name);
			go.SetActive (false);
			return go;
		}
		return type == typeof(AudioClip) ? new AudioClip { name = name } : null;
	}

	static void SplashScreenScene ()
	{
		MainCamera ();
		Object ("SplashScreen", typeof(SplashScreen));
		FillFields ();
	}

	static void MainMenuScene ()
	{
		GameObject camera = MainCamera (typeof(SmoothFollow), typeof(MainMenuCameraShiftingScript));
		GameObject[] views = new GameObject[3];
		for (int i = 0; i < views.Length; i++)
			views [i] = Object ("CameraFollowPositions[" + i + "]", new Vector3 (i * 20, 0, 0), null);
		camera.GetComponent<MainMenuCameraShiftingScript> ().CameraFollowPositions = views;
		camera.GetComponent<SmoothFollow> ().target = views [0].transform;
		Object ("MainMenu", typeof(MainMenu));
		Object ("StartAppCaller", typeof(StartAppShowScript));
		Object ("AddCaller", typeof(AddCall));
		FillFields ();
	}

	static void ModeSelectionScene ()
	{
		MainCamera ();
		Object ("ModeSelection", typeof(ModeSelection));
		FillFields ();
	}

	static void AnimalSelectionScene ()
	{
		MainCamera ().transform.position = new Vector3 (-589f, 1.56f, -198f);
		Object ("AnimalSelection", typeof(AnimalSelection));
		FillFields ();
	}

	static void LevelSelectionScene ()
	{
		MainCamera ();
		Object ("StartAppCaller", typeof(StartAppShowScript));
		GameObject locks = Object ("Locks");
		for (int i = 1; i <= StaticVariables.MaxLevels; i++)
			Object ("Lock " + i, Vector3.zero, locks.transform);
		Object ("LevelSelection", typeof(LevelSelection)).GetComponent<LevelSelection> ().Locks = locks.transform;
		FillFields ();
	}

	static void ITweenSamplesScene ()
	{
		MainCamera ();
		Object ("MoveSample", typeof(MoveSample));
		Object ("RotateSample", typeof(RotateSample));
		Object ("SampleInfo", typeof(SampleInfo));
		FillFields ();
	}
}
