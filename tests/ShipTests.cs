/*
 * Checks the submarine's movement, weapons and stock bookkeeping. The scene is loaded with chosen
 * PlayerPrefs upgrade levels and driven by touches, clicks and direct method calls. Results are
 * read from ShipController and NodeSystem statics and enemy health. Several tests call a single
 * method with hand-set values to pin down its arithmetic.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Game;

public class ShipTests
{
	[Fact]
	public void ShipStartsFullFromTheSavedUpgradeLevels()
	{
		// Level 3 under key "1" starts the ship at 4000 health instead of 2500, with diesel and
		// torpedoes full.
		Submarine(("1", 3));
		Assert.Equal(4000, ShipController.ShipHealth);
		Assert.Equal(NodeSystem.Ship_OilTank, ShipController.DieselStatus);
		Assert.Equal(NodeSystem.TorpedoMaxAmount, ShipController.TorpedoAmount);
		Assert.True(Shows("Wellcome Capitan!"));
		Assert.Contains(Host.Drawn, d => d.text.StartsWith("4000\n3500\n100\n"));
	}

	[Fact]
	public void LowQualityTurnsEffectsOffAndShortensTheViewDistance()
	{
		// Quality 3 turns off snow, foam and caustics and sets view distance 3 with threshold 650.
		ShipController ship = Submarine(("HighGraphicQuality", 3));
		Assert.False(ship.Snow.activeSelf || ship.foamObject.activeSelf || ship.Caustic.activeSelf);
		Assert.Equal(3, ship.ViewDistance);
		Assert.Equal(650, LevelGenerator.CloningDistanceTreshold);
		Assert.Equal(3, PlayerPrefs.GetInt("ViewDistance"));
	}

	[Fact]
	public void SliderTouchDrivesTheShipOnFuelAndItTurnsTowardTheChosenHeading()
	{
		ShipController ship = Submarine();
		// A touch at y 500 on the slider sets the force target to (0.5 - 76/720*1.2)*70, about
		// 26.13.
		Touch(1050, 500, TouchPhase.Began);
		Frames(2);
		Input.touches = new Touch[0];
		Assert.Equal((0.5f - 76f / 720 * 1.2f) * 70, ship.propulsion_force_to_achive, 2);
		Frames(300);
		Assert.True(ship.transform.position.z > 5);
		Assert.True(ShipController.DieselStatus < NodeSystem.Ship_OilTank);
		// Turning the periscope to 60° and pressing turn sets that heading. 200 frames later the
		// ship has yawed partway, to between 3 and 60.
		ship.Periscope_Object.transform.localEulerAngles = new Vector3(0, 60, 0);
		Click("GUI_ICONS[8]");
		Assert.Equal("Turn to 60.0°", NodeSystem.ItemGetString);
		Frames(200);
		Assert.InRange(ship.transform.eulerAngles.y, 3, 60);
	}

	[Fact]
	public void DepthButtonsDiveToPeriscopeDepthAndSurface()
	{
		ShipController ship = Submarine();
		// Periscope depth is -5.5. 700 frames bring the ship to between -7 and -4 underwater, and
		// surfacing reverses that.
		Click("GUI_ICONS[16]");
		Assert.Equal("Periscope depth!", NodeSystem.ItemGetString);
		Assert.Equal(-5.5f, ShipController.target_depth);
		Assert.True(ship.Periscope_Up);
		Frames(700);
		Assert.InRange(ship.transform.position.y, -7, -4);
		Assert.True(NodeSystem.Underwater);
		Click("GUI_ICONS[15]");
		Assert.Equal("Surfacing!", NodeSystem.ItemGetString);
		Frames(700);
		Assert.False(NodeSystem.Underwater);
	}

	[Fact]
	public void DiveForceActsOnlyOutsideTheDeadBand()
	{
		ShipController ship = Submarine();
		// A target of 0.15 lies inside the dead band and gives no vertical velocity. A target of
		// -0.25 lies outside it, and the ship starts sinking.
		ShipController.target_depth = 0.15f;
		Frames(1);
		Assert.Equal(0, ship.gameObject.rigidbody.velocity.y);
		ShipController.target_depth = -0.25f;
		Frames(1);
		Assert.True(ship.gameObject.rigidbody.velocity.y < 0);
	}

	[Fact]
	public void PeriscopeLocksAnEnemyLaunchesATorpedoZoomsAndRaises()
	{
		// Key "5" at 10 gives 19 torpedoes, so one launch leaves 18.
		ShipController ship = Submarine(("5", 10));
		Frames(100);
		Assert.True(Shows("Distance: ") && Shows("- Enemy"));
		Click("Lock Target");
		Assert.Equal("Target locked!", NodeSystem.ItemGetString);
		Assert.Equal("uboat", NodeSystem.TorpedoTarget.tag);
		Frames(1);
		Click("GUI_ICONS[1]");
		Assert.Equal("Left tube launch!", NodeSystem.ItemGetString);
		Assert.Equal(18, ShipController.TorpedoAmount);
		Assert.Contains(Host.Objects, go => go.name == "Periscope_Torpedo(Clone)" && go.activeSelf && go.GetComponent<Torpedo>().enabled);
		Frames(15);
		// One hit takes 700 from the uboat's 10000, shown as 9300 Sp.
		Assert.Equal(10000 - 700, NodeSystem.TorpedoTarget.GetComponent<health>().Health);
		Assert.True(Shows("9300 Sp"));
		// The reload control is the drawn label ending in %, found by its text.
		Click(Host.Drawn.First(d => d.text.EndsWith("%")).text);
		Assert.Equal("Torpedo Reloading", NodeSystem.ItemGetString);
		// Zoom 0X brings the periscope field of view to about 40 over 100 frames.
		Click("0X");
		Frames(100);
		Assert.InRange(ship.Periscope_Camera.camera.fieldOfView, 39, 42);
		Click("GUI_ICONS[14]");
		Assert.Equal("Periscope up!", NodeSystem.ItemGetString);
		Assert.True(ship.Periscope_Up);
	}

	[Fact]
	public void TorpedoDamageDoublesWithTheBoostAndAMissedTorpedoSinksPastItsRange()
	{
		ShipController ship = Submarine(("6", 1), ("8", 1));
		health enemy = Tagged("uboat")[0].GetComponent<health>();
		NodeSystem.TorpedoTarget = enemy.gameObject;
		// With the boost the 920 hit counts twice: 10000 - 1840 = 8160.
		NodeSystem.Tech_TorpedoDamageBoost = true;
		ship.LaunchTorpedo();
		Frames(20);
		Assert.Equal(10000 - 2 * 920, enemy.Health);
		NodeSystem.TorpedoTarget = null;
		ship.LaunchTorpedo();
		GameObject torpedo = Host.Objects.Last(go => go.name == "Periscope_Torpedo(Clone)");
		// 2200 / 9 is 244 in integer division. The untargeted torpedo still exists after 244
		// frames and is gone one frame later, without touching the enemy.
		Frames(2200 / 9);
		Assert.True(torpedo != null);
		Frames(1);
		Assert.True(torpedo == null);
		Assert.Equal(10000 - 2 * 920, enemy.Health);
	}

	[Fact]
	public void EnemyTorpedoHitsTheShipUnlessShieldedAndSinksWhenHackedOrPastItsTime()
	{
		Submarine();
		Scenes.Spawn("enemytorpedo", 0, 0, 10);
		Frames(12);
		// An enemy torpedo spawned 10 ahead hits within 12 frames for 300. With the shield on, the
		// next one is removed with no damage.
		Assert.Equal(2500 - 300, ShipController.ShipHealth);
		NodeSystem.Tech_ShieldActive = true;
		GameObject shielded = Scenes.Spawn("enemytorpedo", 0, 0, 10);
		Frames(12);
		Assert.True(shielded == null);
		Assert.Equal(2200, ShipController.ShipHealth);
		// Hacking sinks a new torpedo within one frame. A timer of 999 makes an unhacked one last
		// one frame longer.
		NodeSystem.Tech_TorpedoHack = true;
		GameObject hacked = Scenes.Spawn("enemytorpedo", 0, 0, 100);
		Frames(1);
		Assert.True(hacked == null);
		NodeSystem.Tech_TorpedoHack = false;
		GameObject old = Scenes.Spawn("enemytorpedo", 0, 0, 100);
		old.GetComponent<EnemyTorpedo>().torpedo_timer = 999;
		Frames(1);
		Assert.True(old != null);
		Frames(1);
		Assert.True(old == null);
	}

	[Fact]
	public void AKillIsCountedOnceAndAMissileWhoseTargetIsGoneEndsWithoutOne()
	{
		ShipController ship = Submarine();
		GameObject enemy = Tagged("uboat")[0];
		// Health below zero removes the enemy and counts one kill.
		enemy.GetComponent<health>().Health = -5;
		Frames(3);
		Assert.True(enemy == null);
		Assert.Equal(1, NodeSystem.TotalEnemyKill);
		ship.ChangeCameraMode(0);
		ship.RocketTarget = Scenes.Spawn("airobj", 0, 50, 300);
		ship.FireRocket();
		// Destroying the rocket's target ends the rocket within two frames, adds no kill and
		// leaves camera mode 0.
		UnityEngine.Object.Destroy(ship.RocketTarget);
		Frames(2);
		Assert.DoesNotContain(Host.Objects, go => go.name == "Rocket(Clone)");
		Assert.Equal(1, NodeSystem.TotalEnemyKill);
		Assert.Equal(0, ShipController.CameraMode);
	}

	[Fact]
	public void FirstStartTakesTheSensitivityFromTheFrameRateSoADragTurnsThePeriscope()
	{
		ShipController ship = Submarine();
		// The multiplier is 1.2 or 3 on first start, and either value lets a drag turn the
		// periscope.
		Assert.Contains(ship.fps_multipler, new[] { 1.2f, 3f });
		float yaw = ship.Periscope_Object.transform.localEulerAngles.y;
		Touch(500, 300, TouchPhase.Moved, 20);
		Frames(10);
		Input.touches = new Touch[0];
		Assert.NotEqual(yaw, ship.Periscope_Object.transform.localEulerAngles.y);
	}

	[Fact]
	public void TorpedoNeedsTheTargetWithin75DegreesOfTheBow()
	{
		ShipController ship = Submarine(("5", 10));
		Frames(100);
		NodeSystem.TorpedoTarget = Tagged("uboat")[0];
		// Turned 90°, the target lies outside 75° of the bow, so the launch is refused and 19
		// torpedoes remain.
		ship.transform.eulerAngles = new Vector3(0, 90, 0);
		Frames(1);
		Click("GUI_ICONS[36]");
		Assert.Equal("Incorrect launch angle!", NodeSystem.ItemGetString);
		Assert.Equal(19, ShipController.TorpedoAmount);
	}

	[Fact]
	public void AirDefenceGunAimsFiresRepeatedlyAndZooms()
	{
		ShipController ship = Submarine(("MoveSensivity", 3));
		Click("GUI_ICONS[6]");
		Assert.Equal(1, ShipController.CameraMode);
		Frames(1);
		// Holding fire repeats, and ammo reads 148 after 52 frames.
		Click("AirDefenseGUIFireButtonUp");
		Assert.Equal("Repeat fire!", NodeSystem.ItemGetString);
		Frames(52);
		Assert.Equal(148, NodeSystem.AirDefense_ammo);
		float yaw = ship.AirDefense_Hr.transform.localEulerAngles.y, view = ship.AirDefense_Camera.transform.eulerAngles.y;
		Touch(500, 300, TouchPhase.Moved, 20);
		Frames(10);
		Input.touches = new Touch[0];
		Assert.NotEqual(yaw, ship.AirDefense_Hr.transform.localEulerAngles.y);
		Assert.NotEqual(view, ship.AirDefense_Camera.transform.eulerAngles.y);
		// Zoom brings the gun camera's view to between 41 and 44 over 100 frames.
		Click("GUI_ICONS[13]");
		Frames(100);
		Assert.InRange(ship.AirDefense_Camera.camera.fieldOfView, 41, 44);
	}

	[Fact]
	public void PlasmaWeaponHitsTheEnemyAheadAndTheCanonAnEnemyTorpedo()
	{
		ShipController ship = Submarine();
		health enemy = Tagged("uboat")[0].GetComponent<health>();
		// The plasma shot lands on frame 61, not 60, for 3000 to 8999 damage drawn from the
		// battery. Its recharge icon reads 16% 100 frames later.
		Click("GUI_ICONS[41]");
		Frames(60);
		Assert.Equal(10000, enemy.Health);
		Frames(1);
		Assert.InRange(enemy.Health, 10000 - 8999, 10000 - 3000);
		Assert.StartsWith("Plasma Damage: ", NodeSystem.ItemGetString);
		Assert.True(ShipController.BatteryStatus < 80);
		Frames(100);
		Assert.True(Shows("GUI_ICONS[42]") && Shows("16%"));
		// The canon removes an enemy torpedo about 283 away before it reaches the ship, which
		// keeps 2500.
		GameObject torpedo = Scenes.Spawn("enemytorpedo", 200, 0, 200);
		Frames(160);
		Assert.True(torpedo == null);
		Assert.Equal(2500, ShipController.ShipHealth);
	}

	[Fact]
	public void ClampAngleWrapsOnceThenClamps()
	{
		// -370 wraps once to -10, and 370 to 10. 100 clamps to 80. -730 wraps only to -370 and
		// then clamps to -80.
		Assert.Equal(-10, ShipController.ClampAngle(-370, -80, 80));
		Assert.Equal(10, ShipController.ClampAngle(370, -80, 80));
		Assert.Equal(80, ShipController.ClampAngle(100, -80, 80));
		Assert.Equal(-80, ShipController.ClampAngle(-730, -80, 80));
	}

	[Fact]
	public void GaugeIndexIsTheTenthOfThePercentClampedToTheGauge()
	{
		ShipController ship = Submarine();
		// 430 of 1000 is 43%, giving 4.3. Values over 100% clamp to 10 and values below zero to 0.
		Assert.Equal(4.3f, ship.GetPrecent(430, 1000), 4);
		Assert.Equal(10, ship.GetPrecent(1500, 1000));
		Assert.Equal(0, ship.GetPrecent(-5, 1000));
	}

	[Fact]
	public void EngineBurnsDieselAboveMinusSixAndBatteryBelow()
	{
		ShipController ship = Submarine();
		// The component is disabled so that only the explicit calls below run Diesel_Needs.
		ship.enabled = false;
		ship.propulsion = 1;
		ship.propulsion_force = NodeSystem.Ship_MaxPropulsion / 2;
		// 61 calls at half force burn 2 diesel, forward or in reverse. Below -6, 61 calls draw the
		// battery from 1.3 to 0.9, and the ship can no longer move.
		for (int i = 0; i < 61; i++) ship.Diesel_Needs();
		Assert.Equal(NodeSystem.Ship_OilTank - 2, ShipController.DieselStatus, 3);
		Assert.True(ship.IsAbleToMove);
		ship.propulsion_force = -NodeSystem.Ship_MaxPropulsion / 2;
		for (int i = 0; i < 61; i++) ship.Diesel_Needs();
		Assert.Equal(NodeSystem.Ship_OilTank - 4, ShipController.DieselStatus, 3);
		ship.transform.position = new Vector3(0, -10, 0);
		ShipController.BatteryStatus = 1.3f;
		for (int i = 0; i < 61; i++) ship.Diesel_Needs();
		Assert.Equal(0.9f, ShipController.BatteryStatus, 3);
		Assert.False(ship.IsAbleToMove);
	}

	[Fact]
	public void ExpectionHandlingClampsStoresAndEndsTheGameOnlyBelowZero()
	{
		ShipController ship = Submarine();
		ship.transform.position = new Vector3(0, -3, 0);
		NodeSystem.SilentMode = true;
		ship.ShipSpeed = 250;
		ShipController.ShipHealth = 0;
		ShipController.TorpedoAmount = -2;
		ShipController.DieselStatus = 99999;
		NodeSystem.AirDefense_ammo = 9999;
		// Health of exactly 0 does not end the game. With this state silent mode is dropped, speed
		// is reset to 0, and the stocks are clamped into range.
		ship.ExpectionHandling();
		Assert.False(ShipController.IsGameOver);
		Assert.False(NodeSystem.SilentMode);
		Assert.Equal(0, ship.ShipSpeed);
		Assert.Equal(0, ShipController.TorpedoAmount);
		Assert.Equal(NodeSystem.Ship_OilTank, ShipController.DieselStatus);
		Assert.Equal(NodeSystem.AirDefense_Maxammo, NodeSystem.AirDefense_ammo);
		ShipController.ShipHealth = 99999;
		// Health above the maximum clamps to 2500, and -1 ends the game.
		ship.ExpectionHandling();
		Assert.Equal(2500, ShipController.ShipHealth);
		ShipController.ShipHealth = -1;
		ship.ExpectionHandling();
		Assert.True(ShipController.IsGameOver);
	}
}
