// The host's part: starts the game at its first scene and reads typed commands, one a line.
using System;
using UnityEngine;

public static class Program
{
	public static void Main (string[] args)
	{
		if (args.Length > 0)
			Application.platform = (RuntimePlatform)Enum.Parse (typeof(RuntimePlatform), args [0]);
		Host host = new Host ();
		string line;
		while ((line = Console.ReadLine ()) != null) {
			try {
				host.Execute (line);
			} catch (Exception e) {
				Console.WriteLine ("error: " + e.Message);
			}
		}
	}
}
