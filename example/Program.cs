/*
 * Builds the mission 0 scene by hand, a canvas with two hidden panels and a 100-health truck, then
 * alternates one Bullet collision with one fixed step until the truck goes inactive, and steps on
 * until the complete panel turns on.
 */
using System;
using UnityEngine;

// Does the host's part for mission 0, the truck hunt: loads the scene the way Unity would, shoots
// the truck and plays frames until the objective panel shows.
static class Program
{
	static void Main()
	{
		PlayerPrefs.SetInt("Missons", 0);

		var canvas = new GameObject("GamePlayPanelCanvas");
		var panels = canvas.AddComponent<GamePlayCanvasScript>();
		panels.ObjectiveCompletePanel = new GameObject("ObjectiveCompletePanel");
		panels.ObjectiveFailPanel = new GameObject("ObjectriveFailPanel");
		foreach (GameObject panel in new[] { panels.ObjectiveCompletePanel, panels.ObjectiveFailPanel })
		{
			panel.transform.SetParent(canvas.transform);
			panel.SetActive(false);
		}

		var truck = new GameObject("Truck");
		truck.transform.position = new Vector3(12, 0, 40);
		var health = truck.AddComponent<healthTruck>();
		health.TruckHealth = 100;
		health.BulletDamage = 25;
		health.GunWreakCar = new GameObject("GunWreakCar");

		var bullet = new GameObject("Bullet") { tag = "Bullet" };
		// Awake and Start run only inside Host.Frame, so one frame must pass before the first hit.
		Host.Frame(Time.fixedDeltaTime);
		for (int hit = 1; truck.activeSelf; hit++)
		{
			truck.SendMessage("OnCollisionEnter", new Collision(bullet));
			Host.Frame(Time.fixedDeltaTime);
			Console.WriteLine($"hit {hit}: truck health {health.TruckHealth}");
		}
		// Find skips inactive objects and needs the exact name, and Instantiate appends "(Clone)"
		// to the copy.
		GameObject wreck = GameObject.Find("GunWreakCar(Clone)");
		Console.WriteLine($"truck destroyed at {Time.time:0.00} s; {wreck.name} at {wreck.transform.position}; kills {Globle.killrobots}");

		while (!panels.ObjectiveCompletePanel.activeSelf)
			Host.Frame(Time.fixedDeltaTime);
		Console.WriteLine($"objective completed at {Time.time:0.00} s");
	}
}
