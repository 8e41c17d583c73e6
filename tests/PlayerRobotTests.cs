/*
 * Tests the player robot's scripts one scenario at a time in a scene that SceneTest rebuilds for
 * each test. Each test writes the mission number and gear counts to PlayerPrefs, builds objects
 * carrying the script and the objects it points to, and plays whole fixed-step frames with Play.
 * It then checks active flags, rigidbody values, camera settings or the fail panel. The Buttons
 * and Gear helpers build objects in a known starting state, so any change the script makes is
 * visible.
 */
using HWRWeaponSystem;
using Invector.CharacterController;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityStandardAssets.CrossPlatformInput;
using Xunit;

// The player robot's buttons, gear, flight, aim, damage and throw.
public class PlayerRobotTests : SceneTest
{
	/// <summary>
	/// Builds a ButtonsManager whose five buttons all start in the given active state, so the test
	/// can see whether the script showed them, hid them or left them.
	/// </summary>
	ButtonsManager Buttons(bool shown)
	{
		var buttons = Make("Buttons").AddComponent<ButtonsManager>();
		buttons.btnAttack = Make("Attack", active: shown);
		buttons.btnDefence = Make("Defence", active: shown);
		buttons.btnlockOnTarget = Make("LockOn", active: shown);
		buttons.btnequipR = Make("EquipR", active: shown);
		buttons.btnequipL = Make("EquipL", active: shown);
		return buttons;
	}

	/// <summary>
	/// The order is attack, defence, lock-on, equip right, equip left, matching the expected arrays
	/// below.
	/// </summary>
	static bool[] Shown(ButtonsManager b) => new[] { b.btnAttack.activeSelf, b.btnDefence.activeSelf, b.btnlockOnTarget.activeSelf, b.btnequipR.activeSelf, b.btnequipL.activeSelf };

	[Fact]
	public void CombatMissionShowsCombatButtonsAndOnlyOwnedEquipButtons()
	{
		Mission(7);
		PlayerPrefs.SetInt("Saber", 1);
		// Shield is 2 rather than 1, and the test expects equip left to stay hidden with that
		// value.
		PlayerPrefs.SetInt("Shield", 2);
		ButtonsManager buttons = Buttons(false);
		// A span of one fixed step rounds to exactly one frame in Play.
		Play(Time.fixedDeltaTime);
		Assert.Equal(new[] { true, true, true, true, false }, Shown(buttons));
	}

	[Fact]
	public void OtherMissionsHideButtonsAndMissionsOutsideTheRangeLeaveThem()
	{
		Mission(3);
		PlayerPrefs.SetInt("Saber", 1);
		ButtonsManager hidden = Buttons(true);
		Play(Time.fixedDeltaTime);
		Assert.Equal(new[] { false, false, false, false, false }, Shown(hidden));

		// Mission 10 lies outside the range the script handles, so buttons that start shown must
		// stay shown.
		Mission(10);
		ButtonsManager untouched = Buttons(true);
		Play(Time.fixedDeltaTime);
		Assert.Equal(new[] { true, true, true, true, true }, Shown(untouched));
	}

	/// <summary>
	/// Saber starts hidden and Shield starts shown, so a change to either one shows up.
	/// </summary>
	RobotProperties Gear(bool gameplay)
	{
		var robot = Make("Robot").AddComponent<RobotProperties>();
		robot.GameplayBool = gameplay;
		robot.Saber = Make("Saber", active: false);
		robot.Shield = Make("Shield");
		return robot;
	}

	[Fact]
	public void GameplayRobotShowsOnlyOwnedGearOnCombatMissions()
	{
		Mission(2);
		PlayerPrefs.SetInt("Saber", 1);
		PlayerPrefs.SetInt("Shield", 0);
		RobotProperties robot = Gear(true);
		Play(Time.fixedDeltaTime);
		Assert.True(robot.Saber.activeSelf);
		Assert.False(robot.Shield.activeSelf);
	}

	[Fact]
	public void GearIsHiddenOnOtherMissionsAndLeftAloneOutsideGameplay()
	{
		Mission(8);
		PlayerPrefs.SetInt("Saber", 1);
		PlayerPrefs.SetInt("Shield", 1);
		RobotProperties onMission = Gear(true), inMenu = Gear(false);
		Play(Time.fixedDeltaTime);
		Assert.False(onMission.Saber.activeSelf || onMission.Shield.activeSelf);
		// With GameplayBool false, both objects keep the state Gear gave them, even though mission
		// 8 hides gear on the gameplay robot.
		Assert.True(!inMenu.Saber.activeSelf && inMenu.Shield.activeSelf);
	}

	[Fact]
	public void TouchButtonsHoldWhilePressedAndClickLatchesOnRelease()
	{
		var hold = Make("Hold").AddComponent<CustomButton>();
		var click = Make("Click").AddComponent<CustomeButtonClick>();
		var pointer = new PointerEventData();

		hold.OnPointerDown(pointer);
		Assert.True(hold.buttonPressed);
		hold.OnPointerUp(pointer);
		Assert.False(hold.buttonPressed);

		click.OnPointerDown(pointer);
		// A click button does not latch on press alone. It latches on the click that follows
		// release, stays set through the next press, and clears on the next release.
		Assert.False(click.buttonPressed);
		click.OnPointerUp(pointer);
		click.OnPointerClick(pointer);
		Assert.True(click.buttonPressed);
		click.OnPointerDown(pointer);
		Assert.True(click.buttonPressed);
		click.OnPointerUp(pointer);
		Assert.False(click.buttonPressed);
	}

	[Fact]
	public void FlyingRobotLosesGravityMovesWithTheStickAndLandsAgain()
	{
		GameObject robot = Make("Robot");
		Rigidbody body = robot.AddComponent<Rigidbody>();
		Rigidbody arm = Make("Arm", robot).AddComponent<Rigidbody>();
		Animator anim = robot.AddComponent<Animator>();
		var fly = robot.AddComponent<FlyManager>();
		fly.cam = Make("Camera");
		fly.cam.transform.rotation = Quaternion.Euler(0, 90, 0);
		fly.burners = new[] { Make("BurnerL", active: false), Make("BurnerR", active: false) };
		Play(Time.fixedDeltaTime);

		fly.doFly();
		Assert.False(body.useGravity || arm.useGravity);
		Assert.True(anim.GetBool("Fly") && fly.burners[0].activeSelf && fly.burners[1].activeSelf);
		// Takeoff sets the body to move straight up at 10 units per second.
		Assert.Equal(new Vector3(0, 10, 0), body.velocity);

		CrossPlatformInputManager.SetAxis("Vertical", 0.5f);
		CrossPlatformInputManager.SetAxis("Mouse X", 1f);
		Play(Time.fixedDeltaTime);
		// The camera is turned 90 degrees about y, so its forward is +x, and the test expects the
		// full flySpeed along x with no vertical part, even with the stick at 0.5.
		Assert.Equal(new Vector3(fly.flySpeed, 0, 0), body.velocity);
		// For small angles, the chord between two unit vectors is close to the angle in radians,
		// so multiplying by 180/π gives about 1.1 degrees of turn from one frame of Mouse X at 1.
		Assert.Equal(1.1f, Vector3.Distance(robot.transform.forward, new Vector3(0, 0, 1)) * 180 / System.MathF.PI, 2);

		fly.doLand();
		Assert.True(body.useGravity && arm.useGravity);
		Assert.False(anim.GetBool("Fly") || fly.burners[0].activeSelf || fly.burners[1].activeSelf);
	}

	[Fact]
	public void AimingPullsTheCameraInAndTurnsTheRobotWithIt()
	{
		GameObject robot = Make("Robot");
		var weapon = robot.AddComponent<RobotWeapon>();
		weapon.Camera = Make("Camera");
		var cam = weapon.Camera.AddComponent<v3rdPersonCamera>();
		weapon.aimbtn = Make("Aim");
		weapon.fire = Make("Fire", active: false);
		weapon.Gun = Make("Gun", active: false);
		// The camera has no parent, so this 30 degree local yaw is also its world yaw.
		weapon.Camera.transform.localRotation = Quaternion.Euler(0, 30, 0);

		weapon.aimlockcam();
		Play(Time.fixedDeltaTime);
		Assert.True(cam.currentState.maxDistance == 2 && cam.overrideRight);
		Assert.True(weapon.Gun.activeSelf && weapon.fire.activeSelf && !weapon.aimbtn.activeSelf);
		Assert.Equal(weapon.Camera.transform.forward, robot.transform.forward);

		weapon.unaimunlockcam();
		// After unaiming, the camera is reset to identity, so a robot that still followed it would
		// face +z again. The robot must keep its old facing instead.
		weapon.Camera.transform.localRotation = Quaternion.identity;
		Play(Time.fixedDeltaTime);
		Assert.True(cam.currentState.maxDistance == 3 && !cam.overrideRight);
		Assert.True(!weapon.Gun.activeSelf && !weapon.fire.activeSelf && weapon.aimbtn.activeSelf);
		Assert.NotEqual(weapon.Camera.transform.forward, robot.transform.forward);
	}

	[Fact]
	public void EnemyBulletsDrainHealthAndFailTheMissionOneAndAHalfSecondsAfterDeath()
	{
		GameObject player = Make("3rdPersonController");
		var controller = player.AddComponent<vThirdPersonController>();
		controller.currentHealth = 20;
		player.AddComponent<Damage_Bullets>().enemyBulletDamage = 10;
		Play(Time.fixedDeltaTime);

		Hit(player, "enemyBullet");
		Hit(player, "Bullet");
		// Only the enemyBullet tag costs health: 20 minus 10, while the Bullet hit changes
		// nothing.
		Assert.Equal(10, controller.currentHealth);
		Hit(player, "enemyBullet");
		// The fail panel must still be hidden 0.1 s before 1.52 s and shown 0.1 s after it.
		AssertTurnsTrueAfter(1.52f, () => Failed);
		Assert.Equal(" Health RUNSOUT !!", FailReason);
		Assert.Equal(0f, Time.timeScale);
	}

	[Fact]
	public void ThrownObjectFliesUpAndAlongThePlayerAndHidesAfterFourSeconds()
	{
		// A player facing yaw 90 has forward +x, which the throw direction is checked against
		// below.
		Make("Player", tag: "Player").transform.rotation = Quaternion.Euler(0, 90, 0);
		GameObject thrown = Make("Rock");
		Rigidbody body = thrown.AddComponent<Rigidbody>();
		body.useGravity = false;
		body.isKinematic = true;
		thrown.AddComponent<ThrowScript>().speed = 2;
		Play(Time.fixedDeltaTime);

		Assert.True(body.useGravity && !body.isKinematic);
		Assert.Equal(2f, body.velocity.y, 3);
		Assert.True(body.velocity.x > 0 && System.Math.Abs(body.velocity.z) < 1e-3);
		AssertTurnsTrueAfter(4f, () => !thrown.activeSelf);
	}
}
