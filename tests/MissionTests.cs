/*
 * Drives the game's mission scripts through the Host loop: a test builds its objects in code,
 * usually plays one fixed step so Awake and Start have run, then feeds collisions, trigger
 * entries, health changes or direct calls and plays on to check objectives, panels, kill tallies
 * and which objects went inactive. Timed effects are pinned by playing to just before and just
 * after the expected moment, or by waiting a set time for a condition. Globle's tallies are static
 * fields, so the exact counts asserted here rely on them starting at zero in each test.
 */
using System.Linq;
using HWRWeaponSystem;
using Invector;
using UnityEngine;
using Xunit;

// The missions' opponents, objectives and scene switches.
public class MissionTests : SceneTest
{
	/// <summary>
	/// A robot whose AILook sees Player-tagged objects up to 30 away, with a WeaponController whose
	/// shots the tests count, and Ring and Smoke children that the death sequence uses.
	/// </summary>
	static OponentRobotController Opponent(float health)
	{
		GameObject robot = Make("OpponentRobot");
		robot.AddComponent<Animator>();
		robot.AddComponent<AILook>().Distance = 30;
		var opponent = robot.AddComponent<OponentRobotController>();
		opponent.weaponControl = robot.AddComponent<WeaponController>();
		opponent.OponentRobotHealth = health;
		opponent.BulletDamage = 10;
		opponent.ringParticles = Make("Ring", robot).AddComponent<ParticleSystem>();
		opponent.SmookeParticals = Make("Smoke", robot);
		return opponent;
	}

	[Fact]
	public void OpponentShootsWhileThePlayerIsInSightAndDiesFromBullets()
	{
		// At z 10 the player is 10 from an unmoved robot, inside AILook's 30, so AILook.Update
		// picks it as target.
		GameObject player = Make("3rdPersonController", tag: "Player");
		player.transform.position = new Vector3(0, 0, 10);
		OponentRobotController opponent = Opponent(20);
		Play(0.5f);
		Assert.True(opponent.anim.GetBool("shoot"));
		Assert.Equal(3, opponent.weaponControl.ShotsFired[0]);

		// At z 40 the player is 40 away, beyond AILook's 30, so AILook.Update sets target to null;
		// shots are counted only after 0.2 s, so only later shots would fail the check.
		player.transform.position = new Vector3(0, 0, 40);
		Play(0.2f);
		int shots = opponent.weaponControl.ShotsFired[0];
		Play(0.5f);
		Assert.False(opponent.anim.GetBool("shoot"));
		Assert.Equal(shots, opponent.weaponControl.ShotsFired[0]);

		// Two bullets at BulletDamage 10 use up the 20 health of Opponent(20).
		Hit(opponent.gameObject, "Bullet");
		Hit(opponent.gameObject, "Bullet");
		// 0.44 s and then 0.54 s bracket the deactivation: the death animation is on first while
		// the robot is still active.
		Play(0.44f);
		Assert.True(opponent.anim.GetBool("isdead") && opponent.gameObject.activeSelf);
		Play(0.1f);
		Assert.True(opponent.ringParticles.isPlaying);
		Assert.False(opponent.SmookeParticals.activeSelf || opponent.gameObject.activeSelf);
	}

	[Fact]
	public void NextOpponentAppearsHalfASecondAfterThisOneDies()
	{
		OponentRobotController opponent = Opponent(10);
		var next = opponent.gameObject.AddComponent<ActiveNewOponent>();
		next.Robot = Make("NextRobot", active: false);
		next.antenna = Make("Antenna", active: false);
		// One fixed step of 0.02 s runs Awake and Start before the hit, since Host.Frame is where
		// they run.
		Play(Time.fixedDeltaTime);
		Hit(opponent.gameObject, "Bullet");
		// 0.52 s is the half-second delay plus one fixed step of margin.
		AssertTurnsTrueAfter(0.52f, () => next.Robot.activeSelf && next.antenna.activeSelf);
	}

	[Fact]
	public void RobotBossKillsCountOnceAndMissionSixCompletesAfterTheSecond()
	{
		Mission(6);
		OponentRobotController first = Opponent(10), second = Opponent(10);
		first.gameObject.AddComponent<robotbosskilled>();
		second.gameObject.AddComponent<robotbosskilled>();
		Play(Time.fixedDeltaTime);

		Hit(first.gameObject, "Bullet");
		// Waits longer than the 4 s the second kill is given, so one kill alone must not complete
		// mission 6.
		Play(4.5f);
		Assert.Equal(1, Globle.killrobots);
		Assert.False(Completed);

		Hit(second.gameObject, "Bullet");
		AssertTurnsTrueAfter(4f, () => Completed);
		Assert.Equal(2, Globle.killrobots);
	}

	[Fact]
	public void RobotBossLevelCallCompletesTwoSecondsLater()
	{
		var boss = Opponent(10).gameObject.AddComponent<robotbosskilled>();
		Play(Time.fixedDeltaTime);
		// level5 is called directly, with no hit, and completion must follow within 2 s.
		boss.level5();
		AssertTurnsTrueAfter(2f, () => Completed);
	}

	static v_AIController CriminalBoss()
	{
		GameObject boss = Make("Boss");
		var ai = boss.AddComponent<v_AIController>();
		ai.currentHealth = 50;
		boss.AddComponent<AudioSource>();
		// A fresh AudioClip, so the played clip can be checked by reference, Object == being
		// ReferenceEquals here.
		boss.AddComponent<bosskilled>().DeathSound = new AudioClip();
		return ai;
	}

	[Fact]
	public void CriminalBossDiesOnceWithItsSoundAndMissionOneCompletesAfterTheSecond()
	{
		Mission(1);
		v_AIController first = CriminalBoss(), second = CriminalBoss();
		Play(Time.fixedDeltaTime);

		first.currentHealth = 0;
		// 1.2 s and then 1.6 s bracket the boss's deactivation; the death sound and the kill count
		// come before it.
		Play(1.2f);
		AudioSource sound = first.GetComponent<AudioSource>();
		Assert.True(sound.isPlaying && sound.clip == first.GetComponent<bosskilled>().DeathSound);
		Assert.Equal(1, Globle.killcriminals);
		Assert.True(first.gameObject.activeSelf);
		Play(0.4f);
		Assert.False(first.gameObject.activeSelf);
		Assert.False(Completed);

		// Health below zero must count as dead too, not only exactly zero.
		second.currentHealth = -5;
		AssertTurnsTrueAfter(1f, () => Completed);
		Assert.Equal(2, Globle.killcriminals);
	}

	[Fact]
	public void MissionSevenOpensTheShutterTriggerOnlyAfterTheThirdCriminalBoss()
	{
		Mission(7);
		GameObject shutter = Make("Shutter", Make("ShutterTriggers"), false);
		v_AIController[] bosses = { CriminalBoss(), CriminalBoss(), CriminalBoss() };
		Play(Time.fixedDeltaTime);

		// Two dead bosses and 2 s must still leave the shutter inactive.
		bosses[0].currentHealth = bosses[1].currentHealth = 0;
		Play(2f);
		Assert.False(shutter.activeSelf);
		bosses[2].currentHealth = 0;
		Play(1.1f);
		Assert.True(shutter.activeSelf);
		Assert.False(Completed);
	}

	[Fact]
	public void PlayerOpensBothShutterDoors()
	{
		Animator left = Make("AnimDoorLeft").AddComponent<Animator>();
		Animator right = Make("AnimDoorRight").AddComponent<Animator>();
		GameObject trigger = Make("ShutterTrigger");
		trigger.AddComponent<ShutterDoorScript>();
		Play(Time.fixedDeltaTime);
		Enter(trigger, "Player");
		Assert.True(left.GetBool("openDoor") && right.GetBool("openDoor"));
	}

	[Fact]
	public void TrucksLeaveWrecksAndMissionEightCompletesThreeSecondsAfterTheSecond()
	{
		Mission(8);
		GameObject wreck = Make("GunWreakCar");
		// Both trucks share one wreck, an active scene object named GunWreakCar; its clone is told
		// apart by the "(Clone)" suffix Instantiate adds.
		healthTruck[] trucks = { Make("Truck1").AddComponent<healthTruck>(), Make("Truck2").AddComponent<healthTruck>() };
		foreach (healthTruck truck in trucks)
		{
			truck.TruckHealth = 50;
			truck.BulletDamage = 25;
			truck.GunWreakCar = wreck;
		}
		trucks[0].transform.position = new Vector3(5, 0, 20);
		Play(Time.fixedDeltaTime);

		// Two bullets at BulletDamage 25 use up 50 health.
		Hit(trucks[0].gameObject, "Bullet");
		Hit(trucks[0].gameObject, "Bullet");
		Play(3.1f);
		Assert.False(trucks[0].gameObject.activeSelf);
		// The wreck clone must land where truck 1 stood; Vector3 Equals allows 1e-5.
		Assert.Equal(new Vector3(5, 0, 20), GameObject.Find("GunWreakCar(Clone)").transform.position);
		Assert.Equal(1, Globle.killrobots);
		Assert.False(Completed);

		Hit(trucks[1].gameObject, "Bullet");
		Hit(trucks[1].gameObject, "Bullet");
		AssertTurnsTrueAfter(3f, () => Completed);
		Assert.Equal(2, Globle.killrobots);
	}

	[Fact]
	public void CarriedBatteryIsDisposedAtThePlaceAndMissionThreeCompletes()
	{
		Mission(3);
		// The battery sits inactive under the hips object until it is picked up.
		GameObject battery = Make("Battery", Make("SoulBot_V01:Hips:Hips"), false);
		GameObject player = Make("3rdPersonController", tag: "Player");
		var dispose = player.AddComponent<disposeScript>();
		dispose.disposeBtn = Make("DisposeBtn", active: false);
		GameObject site = Make("DisposeSite");
		// A Collider component is what OnTriggerEnter receives, matching the parameter type
		// Host.Call looks up.
		Collider place = Make("DisposePlace", site, tag: "DisposePlace").AddComponent<Collider>();
		Make("Marker", site);
		disposingObject car = BatteryCar(site);
		GameObject lying = Make("Lying", tag: "Disposal");
		Play(Time.fixedDeltaTime);

		player.SendMessage("OnTriggerEnter", place);
		Assert.False(dispose.disposeBtn.activeSelf);

		// Touching the Disposal-tagged object picks it up between 0.4 s and 0.6 s later: the
		// battery shows and the lying one hides.
		player.SendMessage("OnCollisionEnter", new Collision(lying));
		Play(0.4f);
		Assert.True(lying.activeSelf);
		Play(0.2f);
		Assert.True(battery.activeSelf && !lying.activeSelf);

		player.SendMessage("OnTriggerEnter", place);
		Assert.True(dispose.disposeBtn.activeSelf);
		player.SendMessage("OnTriggerExit", place);
		Assert.False(dispose.disposeBtn.activeSelf);
		player.SendMessage("OnTriggerEnter", place);
		// Calls the drop handler directly while inside the place; the car at the site then turns
		// on.
		dispose.OndropBtndown();
		Assert.False(dispose.disposeBtn.activeSelf || place.gameObject.activeSelf || battery.activeSelf);
		Assert.True(car.gameObject.activeSelf);

		Play(5f);
		Assert.Equal("Disposal", car.gameObject.tag);
		Assert.True(car.Car.transform.localScale.x < 0.5f);
		Assert.Equal(1, Globle.killrobots);
		Assert.True(Completed);

		// Played again in the same session, the level completes on its first disposal again.
		Load();
		car = BatteryCar(Make("DisposeSite"));
		// The second run skips pick-up and drop: it turns the car on and sets disposeBool by hand.
		car.gameObject.SetActive(true);
		Play(Time.fixedDeltaTime);
		car.disposeBool = true;
		Play(5f);
		Assert.True(Completed);
	}

	static disposingObject BatteryCar(GameObject site)
	{
		var car = Make("BatteryCar", site, false).AddComponent<disposingObject>();
		car.Car = Make("CarModel", car.gameObject);
		car.shrinkingSpeed = 2;
		return car;
	}

	static ParkinglotEnterence ParkingLot(int level)
	{
		// Each lot has two cars with seven inactive parts each, Part0 to Part6.
		var lot = Make("ParkingLot").AddComponent<ParkinglotEnterence>();
		lot.levelno = level;
		lot.cars = new[] { Make("Car1"), Make("Car2") };
		foreach (GameObject car in lot.cars)
			for (int i = 0; i < 7; i++)
				Make("Part" + i, car, false);
		return lot;
	}

	/// <summary>
	/// A car counts as switched on when its first and last parts, children 0 and 6, are active.
	/// </summary>
	static int CarsSwitchedOn(ParkinglotEnterence lot) =>
		lot.cars.Count(c => c.transform.GetChild(0).gameObject.activeSelf && c.transform.GetChild(6).gameObject.activeSelf);

	[Fact]
	public void ParkingLotSwitchesOnOneCarOnLevelThreeAndBothOnLevelFive()
	{
		ParkinglotEnterence three = ParkingLot(3), five = ParkingLot(5);
		Play(Time.fixedDeltaTime);
		Enter(three.gameObject, "Player");
		Enter(five.gameObject, "Player");
		Assert.Equal(1, CarsSwitchedOn(three));
		Assert.Equal(2, CarsSwitchedOn(five));
	}

	[Fact]
	public void ParkingLotIgnoresOtherLevelsAndOtherTags()
	{
		ParkinglotEnterence four = ParkingLot(4), five = ParkingLot(5);
		Play(Time.fixedDeltaTime);
		Enter(four.gameObject, "Player");
		// Level 4 and a Hostage tag must both leave every part inactive.
		Enter(five.gameObject, "Hostage");
		Assert.Equal(0, CarsSwitchedOn(four) + CarsSwitchedOn(five));
	}

	static RescuePoliceCar PoliceCar()
	{
		GameObject car = Make("PoliceCar");
		car.AddComponent<Animator>();
		var police = car.AddComponent<RescuePoliceCar>();
		police.destinationPoint = Make("Station").transform;
		// The station at z 50 and speed 10 set how far the car goes in the 2 s after it starts.
		police.destinationPoint.position = new Vector3(0, 0, 50);
		police.speed = 10;
		return police;
	}

	[Fact]
	public void FreedHostagesRunToThePoliceAndTheCarLeavesWhenAllAreIn()
	{
		RescuePoliceCar police = PoliceCar();
		GameObject point = Make("PolicePoint", tag: "PolicePoint");
		point.transform.position = new Vector3(0, 0, 10);
		GameObject trigger = Make("HostageTrigger");
		Make("Zone", trigger);
		GameObject cage = Make("Cage", trigger);
		var rescue = trigger.AddComponent<hostageTrigger>();
		rescue.Hostages = new[] { Make("Hostage1"), Make("Hostage2") };
		foreach (GameObject hostage in rescue.Hostages)
		{
			hostage.AddComponent<Animator>();
			var run = hostage.AddComponent<HostageScript>();
			run.destinationPoint = point.transform;
			run.speed = 5;
			run.TotalHosatge = 2;
			run.PoliceCar = police.gameObject;
		}
		Play(Time.fixedDeltaTime);

		Enter(trigger, "Player");
		Assert.All(rescue.Hostages, h => Assert.True(h.GetComponent<Animator>().GetBool("setfree") && h.GetComponent<Animator>().GetBool("setfreeRun")));
		Assert.False(cage.activeSelf);
		Play(1f);
		// 4.9 leaves 0.1 of margin under the 5 units that speed 5 covers in 1 s toward the point
		// at z 10.
		Assert.True(rescue.Hostages[0].transform.position.z > 4.9f);

		// The first arrival hides that hostage but, with TotalHosatge 2, does not start the car.
		Enter(rescue.Hostages[0], point);
		Assert.False(rescue.Hostages[0].activeSelf || police.startmoving);
		Enter(rescue.Hostages[1], point);
		Assert.True(police.startmoving);
		AssertTurnsTrueAfter(2f, () => Completed);
		// About 20 units from speed 10 over 2 s, with 1 unit of margin.
		Assert.True(police.transform.position.z > 19f);
	}

	[Fact]
	public void HostagesTouchingThePoliceCarStartItOnceAllHaveCome()
	{
		RescuePoliceCar police = PoliceCar();
		GameObject bumper = Make("Bumper", police.gameObject);
		bumper.AddComponent<HostageCount>().TotalHosatge = 2;
		Play(Time.fixedDeltaTime);

		// Hostage-tagged collisions on a child bumper count toward the total; the 0.1 s between
		// them shows time alone does not start the car.
		Hit(bumper, "Hostage");
		Play(0.1f);
		Assert.False(police.startmoving);
		Hit(bumper, "Hostage");
		Assert.True(police.startmoving);
		AssertTurnsTrueAfter(2f, () => Completed);
	}

	[Fact]
	public void ShootingThePoliceFailsTheMissionTwoSecondsLater()
	{
		GameObject police = Make("Police");
		police.AddComponent<policeCollision>().GP_canvasObj = Canvas.gameObject;
		Play(Time.fixedDeltaTime);
		// The tag is lowercase "bullet" here, unlike the "Bullet" of the other tests.
		Hit(police, "bullet");
		AssertTurnsTrueAfter(2f, () => Failed);
		Assert.Equal(" You killed your men !!", FailReason);
	}

	[Fact]
	public void EscortTruckDrivesOnlyWithThePlayerNearAndHidesAtItsPoint()
	{
		GameObject player = Make("Player");
		player.transform.position = new Vector3(0, 0, -10);
		var truck = Make("EscortTruck").AddComponent<TruckMoveto>();
		truck.Player = player.transform;
		truck.destinationPoint = Make("Base").transform;
		truck.destinationPoint.position = new Vector3(0, 0, 100);
		truck.speed = 5;
		Play(1f);
		float z = truck.transform.position.z;
		// Speed 5 over 1 s should move an unmoved truck about 5 toward the base at z 100.
		Assert.True(z > 4.9f);

		// At z -30 the player is about 35 behind the truck, against 10 before, and the truck must
		// not move.
		player.transform.position = new Vector3(0, 0, -30);
		Play(1f);
		Assert.Equal(z, truck.transform.position.z);

		// A PolicePoint-tagged trigger hides the truck; completion comes from a separate
		// truckDestroy called directly.
		Enter(truck.gameObject, "PolicePoint");
		Assert.False(truck.gameObject.activeSelf);
		var escort = Make("Escort").AddComponent<truckDestroy>();
		escort.GP_canvasObj = Canvas.gameObject;
		escort.ObjectiveCompleteFun();
		Assert.True(Completed);
	}

	[Fact]
	public void SwitchesTurnTheirItemsOffAndTheGasOneAndAHalfSecondsLater()
	{
		var gas = Make("GasValve").AddComponent<stopingGass>();
		gas.items = new[] { Make("Gas1"), Make("Gas2") };
		var lights = Make("Switch").AddComponent<turnoff>();
		lights.items = Make("Lights");
		Play(Time.fixedDeltaTime);

		Enter(gas.gameObject, "Player");
		Enter(lights.gameObject, "Player");
		Assert.False(lights.items.activeSelf);
		AssertTurnsTrueAfter(1.5f, () => gas.items.All(i => !i.activeSelf));
	}

	[Fact]
	public void CanvasShowsTheCompleteAndFailPanels()
	{
		Canvas.ObjectiveCompletefun();
		Assert.True(Completed && !Failed);
		// ObjectiveFailfun only turns its own panel on, so the complete panel stays on as well.
		Canvas.ObjectiveFailfun();
		Assert.True(Failed);
	}
}
