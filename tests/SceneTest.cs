using System;
using UnityEngine;
using Xunit;

// The scene, the clock and the scripts' tallies are static: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Clears the scene before each test and builds what every mission scene holds: the canvas named
// GamePlayPanelCanvas with its objective panels.
public abstract class SceneTest
{
	protected GamePlayCanvasScript Canvas;
	protected GameObject FailText;

	protected SceneTest()
	{
		PlayerPrefs.DeleteAll();
		Globle.killrobots = Globle.killcriminals = 0;
		Load();
	}

	// Unloads the scene, as leaving a level does, and loads a new one with the canvas.
	protected void Load()
	{
		Host.Reset();
		GameObject canvas = Make("GamePlayPanelCanvas");
		Canvas = canvas.AddComponent<GamePlayCanvasScript>();
		Canvas.ObjectiveCompletePanel = Make("ObjectiveCompletePanel", canvas, false);
		Canvas.ObjectiveFailPanel = Make("ObjectriveFailPanel", canvas, false);
		Make("Title", Canvas.ObjectiveFailPanel);
		FailText = Make("Reason", Canvas.ObjectiveFailPanel);
		FailText.AddComponent<UnityEngine.UI.Text>();
	}

	protected bool Completed => Canvas.ObjectiveCompletePanel.activeSelf;
	protected bool Failed => Canvas.ObjectiveFailPanel.activeSelf;
	protected string FailReason => FailText.GetComponent<UnityEngine.UI.Text>().text;

	protected static void Mission(int number) => PlayerPrefs.SetInt("Missons", number);

	// Plays frames one fixed step long for the given time.
	protected static void Play(float seconds)
	{
		for (int frames = (int)Math.Round(seconds / Time.fixedDeltaTime); frames > 0; frames--)
			Host.Frame(Time.fixedDeltaTime);
	}

	// Plays until just before the given time from now, checks the condition is still false, then
	// plays just past it and checks it turned true.
	protected static void AssertTurnsTrueAfter(float seconds, Func<bool> condition)
	{
		Play(seconds - 0.1f);
		Assert.False(condition());
		Play(0.2f);
		Assert.True(condition());
	}

	protected static GameObject Make(string name, GameObject parent = null, bool active = true, string tag = "Untagged")
	{
		var made = new GameObject(name) { tag = tag };
		made.transform.SetParent(parent?.transform);
		made.SetActive(active);
		return made;
	}

	// Delivers a collision with, or a trigger entered by, a new object with the tag.
	protected static void Hit(GameObject target, string tag) => target.SendMessage("OnCollisionEnter", new Collision(Make(tag, tag: tag)));
	protected static void Enter(GameObject target, string tag) => Enter(target, Make(tag, tag: tag));
	protected static void Enter(GameObject target, GameObject other) => target.SendMessage("OnTriggerEnter", other.AddComponent<Collider>());
}
