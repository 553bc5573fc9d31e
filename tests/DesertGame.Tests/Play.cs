/*
 * Base class for the game tests. Its constructor centres the mouse at the origin, starts the
 * example game and advances it a tenth of a second, so each test begins in a running scene. Static
 * helpers send text commands, capture console output, and read the engine's scene, log and draw
 * list.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class Play {

	public Play () {
		Input.mousePosition = Vector3.zero;
		Example.Start ();
		Do ("wait 0.1");
	}

	/// <summary>
	/// Runs the commands in the given order; an empty call does nothing.
	/// </summary>
	protected static void Do (params string[] commands) {
		foreach (string command in commands)
			Example.Command (command);
	}

	/// <summary>
	/// Swaps the console writer for a buffer while run executes, then puts the previous writer
	/// back.
	/// </summary>
	protected static string Printed (Action run) {
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter ();
		Console.SetOut (output);
		run ();
		Console.SetOut (console);
		return output.ToString ();
	}

	protected static T Find<T> (string name) where T : Component {
		return Engine.scene.Find (go => go.name == name).GetComponent<T> ();
	}

	/// <summary>
	/// A soldier is any scene object carrying EnemiesMoveAI, reported through its AS_BulletHiter.
	/// </summary>
	protected static List<AS_BulletHiter> Soldiers () {
		List<AS_BulletHiter> found = new List<AS_BulletHiter> ();
		foreach (GameObject go in Engine.scene)
			if (go.GetComponent<EnemiesMoveAI> ())
				found.Add (go.GetComponent<AS_BulletHiter> ());
		return found;
	}

	protected static AS_BulletHiter SoldierAt (float x, float y, float z) {
		// Matches exact coordinates; FindLast picks the latest listed soldier there.
		return Soldiers ().FindLast (s => s.transform.position.Equals (new Vector3 (x, y, z)));
	}

	protected static int Logged (string line) {
		// Counts whole-line matches, so repeated events add up.
		return Engine.log.FindAll (l => l == line).Count;
	}

	protected static Engine.Drawn Drawn (string kind, string texture) {
		return Engine.drawn.Find (d => d.kind == kind && d.texture == texture);
	}
}
