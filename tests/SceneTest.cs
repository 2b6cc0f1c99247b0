using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in keeps its state in statics: tests run one at a time, each from the menu scene.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class SceneTest {
	readonly StringWriter output = new StringWriter();

	protected SceneTest () {
		Console.SetOut(output);
		Scenes.Start();
		Play("wait 0.02");
	}

	// Drives the scene with the example's own actions; none of them may fail.
	protected void Play (params string[] lines) {
		foreach (string line in lines)
			Program.Do(line);
		Assert.DoesNotContain("Failed:", Said);
	}

	protected string Said { get { return output.ToString(); } }

	protected int Count (string text) {
		return Said.Split(text).Length - 1;
	}

	protected void Level (string mode = "Wave10") {
		Play("send Offline setModIsSelect " + mode, "send Menu StartButton", "wait 0.04");
	}

	protected static T Get<T> (string name) where T : class {
		return GameObject.Find(name).GetComponent<T>();
	}

	protected static Vector3 At (string name) {
		return GameObject.Find(name).transform.position;
	}

	protected static int Enemies () {
		return GameObject.FindGameObjectsWithTag("Enemy").Length;
	}
}
