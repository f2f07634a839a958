// The host's part: what the Unity player does for the game's scripts. It builds the scenes
// (Scenes.cs), runs the frames at a fixed step and carries out the typed commands.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each command changes input or calls the scripts, then advances the scene by one fixed step.
/// </summary>
public class Host
{
	/// <summary>
	/// One frame is 1/30 s. Each input command runs exactly one frame, and wait runs round(seconds
	/// × 30) frames.
	/// </summary>
	public const float Step = 1f / 30f;
	static readonly Assembly game = typeof(StaticVariables).Assembly;

	/// <summary>Launches the game afresh at its first scene.</summary>
	public Host ()
	{
		// The order matters: statics are restored before the scenes are registered and scene 0 is
		// loaded, so scripts start from their initial values.
		Engine.Reset ();
		ResetStatics ();
		Scenes.Register ();
		Engine.Load (0);
	}

	static System.Collections.Generic.Dictionary<FieldInfo, object> initialStatics;

	// A new launch of the app: the game's statics start again from their initial values.
	static void ResetStatics ()
	{
		// On the first call, each non-generic type's static constructor is run so its initializers
		// have taken effect. Then every static field that is not const or readonly is recorded.
		// Later calls only restore the recorded values. A field holding a reference gets the same
		// object back, so changes made inside that object are not undone.
		if (initialStatics == null) {
			initialStatics = new System.Collections.Generic.Dictionary<FieldInfo, object> ();
			foreach (Type t in game.GetTypes ())
				if (!t.ContainsGenericParameters) {
					System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor (t.TypeHandle);
					foreach (FieldInfo f in t.GetFields (BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (!f.IsLiteral && !f.IsInitOnly)
							initialStatics [f] = f.GetValue (null);
				}
		}
		foreach (var pair in initialStatics)
			pair.Key.SetValue (null, pair.Value);
	}

	public void Execute (string line)
	{
		line = line.Trim ();
		// Blank lines and lines starting with # are ignored.
		if (line.Length == 0 || line.StartsWith ("#"))
			return;
		string command = line.Split (' ') [0];
		// The command is the first space-separated word; arg is the rest of the line, trimmed;
		// words is arg split on runs of spaces.
		string arg = line.Substring (command.Length).Trim ();
		string[] words = arg.Split (new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		switch (command) {
		case "click":
			Click (arg);
			break;
		case "wait":
			Wait (Number (words [0]));
			// wait, show and unknown commands return before the extra frame at the end.
			return;
		case "touch":
		case "drag":
			Input.SetFinger (new Vector3 (Number (words [0]), Number (words [1]), 0));
			break;
		case "lift":
			Input.LiftFinger ();
			break;
		case "mouse":
			// "mouse down x y" presses the button; any other first word releases it.
			Input.SetMouse (words [0] == "down", new Vector3 (Number (words [1]), Number (words [2]), 0));
			break;
		case "bump":
			Bump (arg);
			break;
		case "load":
			Application.LoadLevel (arg);
			break;
		case "show":
			Console.Write (arg.Length == 0 ? Show () : Show (arg));
			return;
		default:
			Console.WriteLine ("unknown command: " + command);
			return;
		}
		Engine.Frame (Step);
	}

	/// <summary>
	/// Invariant culture, so "0.5" parses the same under any locale.
	/// </summary>
	static float Number (string s) { return float.Parse (s, CultureInfo.InvariantCulture); }

	public void Wait (float seconds)
	{
		// For example, wait 1 gives 30 frames and wait 0.01 rounds to 0 frames.
		for (int i = (int)Math.Round (seconds / Step); i > 0; i--)
			Engine.Frame (Step);
	}

	/// <summary>A UI button press, Component.Method; else the immediate-mode GUI button with that text.</summary>
	void Click (string target)
	{
		int dot = target.LastIndexOf ('.');
		// The split is at the last dot, so a namespaced type still parses. The type is looked up
		// first in the game's assembly, then as UnityEngine.<name>. If there is no dot or no such
		// type, the text goes to Engine.Draw as a GUI button label.
		Type type = dot < 0 ? null : game.GetType (target.Substring (0, dot)) ?? typeof(Engine).Assembly.GetType ("UnityEngine." + target.Substring (0, dot));
		if (type == null) {
			Engine.Draw (target);
			return;
		}
		// The order is stable, so active objects come first, in scene order, and an inactive one
		// is used only if no active object has the component.
		Component c = Engine.SceneObjects.OrderBy (g => g.activeInHierarchy ? 0 : 1).Select (g => g.GetComponent (type)).FirstOrDefault (x => x != null);
		if (c == null)
			throw new InvalidOperationException ("no " + type.Name + " in the scene");
		// Only public, parameterless instance methods match.
		MethodInfo m = type.GetMethod (target.Substring (dot + 1), BindingFlags.Public | BindingFlags.Instance, null, Type.EmptyTypes, null);
		if (m == null)
			throw new InvalidOperationException ("no method " + target);
		try {
			m.Invoke (c, null);
		} catch (TargetInvocationException e) {
			// The script's own exception is rethrown with its stack trace, so Program prints its
			// message rather than the reflection wrapper's.
			System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture (e.InnerException).Throw ();
		}
	}

	/// <summary>The player runs into the named object: its controller moves onto it.</summary>
	void Bump (string name)
	{
		GameObject target = GameObject.Find (name);
		GameObject player = GameObject.FindGameObjectWithTag ("Player");
		if (target == null || player == null)
			throw new InvalidOperationException ("nothing active named " + name + (player == null ? ", and no player" : ""));
		// The controller is asked to move by the whole offset to the target in a single Move call.
		player.GetComponent<CharacterController> ().Move (target.transform.position - player.transform.position);
	}

	/// <summary>One object of the scene, active or not: its position, rotation and clip.</summary>
	public string Show (string name)
	{
		// Matches the exact name, preferring an active object but falling back to an inactive one.
		GameObject g = Engine.SceneObjects.Where (o => o.name == name).OrderBy (o => o.activeInHierarchy ? 0 : 1).FirstOrDefault ();
		if (g == null)
			return "no object named " + name + "\n";
		return string.Format (CultureInfo.InvariantCulture, "{0} {1} position {2} rotation {3} clip {4}\n", name, g.activeInHierarchy ? "active" : "inactive",
			g.transform.position, g.transform.eulerAngles, g.animation == null ? null : g.animation.playing);
	}

	public string Show ()
	{
		StringBuilder s = new StringBuilder ();
		// Only active objects are listed, and only they get text and fill lines.
		GameObject[] active = Engine.SceneObjects.Where (g => g.activeInHierarchy).ToArray ();
		s.AppendLine (string.Format (CultureInfo.InvariantCulture, "scene {0} timeScale {1}", Engine.SceneName, Time.timeScale));
		s.AppendLine ("objects: " + string.Join (", ", active.Select (g => g.name)));
		foreach (GameObject g in active) {
			if (g.GetComponent<Text> () is Text t)
				s.AppendLine ("text " + g.name + ": " + t.text);
			if (g.GetComponent<Image> () is Image i)
				s.AppendLine (string.Format (CultureInfo.InvariantCulture, "fill {0}: {1:0.00}", g.name, i.fillAmount));
		}
		GameObject player = GameObject.FindGameObjectWithTag ("Player");
		if (player != null)
			s.AppendLine ("player " + player.name + " " + player.transform.position + " clip " + (player.animation == null ? null : player.animation.playing));
		GameObject camera = GameObject.Find ("Main Camera");
		if (camera != null)
			s.AppendLine ("camera " + camera.transform.position);
		s.AppendLine ("sound " + Engine.LastSound);
		s.AppendLine ("prefs " + string.Join (" ", PlayerPrefs.All.Select (p => p.Key + "=" + p.Value)));
		// Engine.Draw(null) returns the immediate-mode GUI's lines for this frame, each printed
		// with a gui prefix.
		foreach (string line in Engine.Draw (null))
			s.AppendLine ("gui " + line);
		return s.ToString ();
	}
}
