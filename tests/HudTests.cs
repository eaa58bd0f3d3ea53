/*
 * Exercises the submarine scene's HUD from end to end. Each test loads the scene through Submarine
 * and writes static fields on NodeSystem and ShipController directly. It then advances the
 * simulation with Frames and presses drawn controls with Click or ClickAt. Finally it reads the
 * same statics, PlayerPrefs and what Shows finds on screen. Because this state is static, most
 * expected values are computed from numbers the test itself writes, and each click comes after
 * enough frames for its control to be drawn.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using static Game;

public class HudTests
{
	/// <summary>
	/// The inventory button is drawn under one of two icon names depending on state, so whichever
	/// one is showing gets pressed. The 80 frames let the panel appear before its buttons are
	/// clicked.
	/// </summary>
	static void OpenInventory() { Click(Shows("GUI_ICONS[43]") ? "GUI_ICONS[43]" : "GUI_ICONS[10]"); Frames(80); }

	[Fact]
	public void TraderSellsRepairFuelAmmoAndPointsAndSaves()
	{
		ShipController ship = Submarine();
		// 501 frames let the periodic check put the ship in trader range, which the next assert
		// requires.
		Frames(501);
		Assert.True(ship.Inventory_Trade);
		// Looking away from the enemy ahead keeps the plasma button off the buttons below it.
		ship.Periscope_Object.transform.localEulerAngles = new Vector3(0, 180, 0);
		// Stocks start low so each purchase lands on a known total, and cash is large so no
		// purchase is refused.
		NodeSystem.Cash = 100000;
		ShipController.ShipHealth = 1000;
		ShipController.DieselStatus = 100;
		ShipController.TorpedoAmount = 5;
		ShipController.AntiTorpedoAmount = 1;
		NodeSystem.AirDefense_ammo = 10;
		OpenInventory();
		Click("InventoryTrader_ICONS[2]");
		Click("InventoryTrader_ICONS[1]");
		Click("InventoryTrader_ICONS[0]");
		Click("InventoryTrader_ICONS[5]");
		Click("InventoryTrader_ICONS[9]");
		// Health goes from 1000 to 2500, torpedoes from 5 to 10, air defence ammo from 10 to 110
		// and anti-torpedoes from 1 to 11. The five purchases cost 500, 200, 200, 100 and 100,
		// leaving 98900.
		Assert.Equal(2500, ShipController.ShipHealth);
		Assert.True(ShipController.DieselStatus > 1000);
		Assert.Equal(10, ShipController.TorpedoAmount);
		Assert.Equal(110, NodeSystem.AirDefense_ammo);
		Assert.Equal(11, ShipController.AntiTorpedoAmount);
		Assert.Equal(100000 - 500 - 200 - 200 - 100 - 100, NodeSystem.Cash);
		// These three buttons grant one upgrade point and one tech point and then save. The stored
		// cash, 98900 - 45000 - 1000 = 52900, shows they cost 46000 together.
		Click("InventoryTrader_ICONS[10]");
		Click("InventoryTrader_ICONS[3]");
		Click("InventoryTrader_ICONS[8]");
		Assert.Equal(1, NodeSystem.AvaiableUpgradePoint);
		// The point appears in the live pool, in the saved running total and in the saved pool.
		Assert.Equal(1, PlayerPrefs.GetInt("total_upgrade_points"));
		Assert.Equal(1, NodeSystem.TechPoint, 0);
		Assert.Equal("Items Saved", NodeSystem.ItemGetString);
		Assert.Equal(98900 - 45000 - 1000, PlayerPrefs.GetFloat("cash"));
		Assert.Equal(1, PlayerPrefs.GetInt("upgradepoint"));
	}

	[Fact]
	public void TraderPricesRiseWithTheZoneAndTheUpgradePointIsNeverPro()
	{
		ShipController ship = Submarine();
		ship.Inventory_Trade = ship.InventoryGUI = true;
		// In zone 2 every trader price is raised, with 55000 for the upgrade point.
		NodeSystem.ActualZone = 2;
		Frames(60);
		Assert.False(NodeSystem.IsPro);
		Assert.True(Shows("55000$") && Shows("600$") && Shows("300$") && Shows("1600$") && Shows("500$"));
		// This is one below the 55000 price, so the purchase is refused and the pool stays empty.
		NodeSystem.Cash = 54999;
		Click("InventoryTrader_ICONS[10]");
		Assert.Equal(0, NodeSystem.AvaiableUpgradePoint);
	}

	/// <summary>
	/// Opens the tech menu and waits 60 frames for it to draw before pressing the ability button
	/// with index tech.
	/// </summary>
	static void Use(int tech)
	{
		Click("GUI_ICONS[33]");
		Frames(60);
		Click("TECHGUI[" + tech + "]");
	}

	[Fact]
	public void TechMenuAbilitiesSpendTheirCostAndReport()
	{
		ShipController ship = Submarine();
		// 40 points cover every ability used below. The balance reads 15 after Use(8) and 8 after
		// the Tomahawk, so the Tomahawk costs 7.
		NodeSystem.TechPoint = 40;
		// With no air target yet, the missile ability only reports.
		Use(2);
		Assert.Equal("No Missle Target.", NodeSystem.ItemGetString);
		// Spawned 200 ahead and 50 up so it becomes the missile's target.
		GameObject plane = Scenes.Spawn("airobj", 0, 50, 200);
		ShipController.BatteryStatus = 10;
		Use(0);
		Assert.Equal("Battery recharged!", NodeSystem.ItemGetString);
		Assert.Equal(NodeSystem.Ship_BatteryCapacity, ShipController.BatteryStatus);
		Use(1);
		Assert.True(NodeSystem.Tech_DropItemMagnet);
		Use(2);
		Assert.Equal("Missle Launched!", NodeSystem.ItemGetString);
		Assert.Contains(Host.Objects, go => go.name == "Rocket(Clone)" && go.GetComponent<TMMissle>().TargetObject == plane);
		// This ability removes the plane and raises the shield.
		Use(3);
		Assert.True(plane == null);
		Assert.True(NodeSystem.Tech_ShieldActive);
		Use(4);
		Assert.True(NodeSystem.Tech_TorpedoHack);
		Use(5);
		// The doomsday report counts the one navy object within 400 m. Its text is set at once,
		// but its title is drawn only on the next frame.
		Assert.Equal("Report: The weapon caused 6000sp damage for 1 navy object in a 400m radius.", NodeSystem.InfoBox_Text);
		Frames(1);
		Assert.True(Shows("Doomsday weapon system activated."));
		Click("OK");
		Assert.False(NodeSystem.InfoBox);
		ShipController.ShipHealth = 1000;
		Use(6);
		// From 1000 the repair ability lifts health to 2250, a gain of 1250.
		Assert.Equal(2250, ShipController.ShipHealth);
		Use(8);
		Assert.True(NodeSystem.Tech_TorpedoDamageBoost);
		Assert.Equal(15, NodeSystem.TechPoint, 0);
		// The Tomahawk with no selected target only reports.
		Use(9);
		Assert.Equal("No target selected", NodeSystem.ItemGetString);
		// Teleport puts the ship within 300 units of the selected mission on both horizontal axes
		// at depth -20. The water follows the ship's x one frame later.
		Use(7);
		Assert.Equal("Teleportation Done", NodeSystem.ItemGetString);
		Vector3 mission = MissionControll.SelectedMission.transform.position;
		Assert.True(Mathf.Abs(ship.transform.position.x - mission.x) <= 300 && Mathf.Abs(ship.transform.position.z - mission.z) <= 300);
		Assert.Equal(-20, ship.transform.position.y);
		Frames(1);
		Assert.Equal(ship.transform.position.x, Find<Enviroment_Controller>().WaterObject.transform.position.x, 0);
		// A target alone is not enough: at -20 the launch is refused for depth, and at the origin
		// it goes ahead.
		NodeSystem.TorpedoTarget = Tagged("uboat")[0];
		Use(9);
		Assert.Equal("Incorrect depth for launch", NodeSystem.ItemGetString);
		ship.transform.position = Vector3.zero;
		Use(9);
		Assert.Equal("Tomahawk launched", NodeSystem.ItemGetString);
		// The launch switches to camera mode 2, then after 30 frames to mode 3, and clears the
		// target.
		Assert.Equal(2, ShipController.CameraMode);
		Assert.Equal(8, NodeSystem.TechPoint, 0);
		Frames(30);
		Assert.Equal(3, ShipController.CameraMode);
		Assert.True(NodeSystem.TorpedoTarget == null);
	}

	[Fact]
	public void TechWithoutEnoughPointsOnlyReports()
	{
		Submarine();
		ShipController.BatteryStatus = 10;
		Click("GUI_ICONS[33]");
		Frames(60);
		// This is the greyed-out variant of the button. Pressing it reports the shortage and
		// leaves the battery near its set 10, below 11.
		Click("TECHOFFGUI[0]");
		Assert.Equal("Not enough tech point.", NodeSystem.ItemGetString);
		Assert.True(ShipController.BatteryStatus < 11);
	}

	[Fact]
	public void HudShowsInformationWarningsAndRunsItsButtons()
	{
		ShipController ship = Submarine();
		Assert.True(Shows("Wellcome Capitan!"));
		// 400 health raises the health warning, and the stationary torpedo 20 ahead raises the
		// incoming-torpedo flag.
		ShipController.ShipHealth = 400;
		// A torpedo lying still: it neither runs at the ship nor sinks.
		Scenes.Spawn("enemytorpedo", 0, 0, 20).GetComponent<EnemyTorpedo>().enabled = false;
		Frames(150);
		Assert.True(ship.Warning_health && ship.IncomingTorpedo);
		Frames(81);
		Assert.True(Shows("GUI_ICONS[17]"));
		// The warning icon is not drawn on every frame, so single frames are stepped until it
		// shows, giving up after 81.
		for (int i = 0; i < 81 && !Shows("WarningGUIICONS[0]"); i++) Frames(1);
		Assert.True(Shows("WarningGUIICONS[0]") && Shows("GUI_ICONS[38]"));
		Click("GUI_ICONS[38]");
		Assert.Equal("Anti-torpedo launched!", NodeSystem.ItemGetString);
		// The launch takes one from a full stock, so the count ends one below NodeSystem's
		// maximum.
		Assert.Equal(NodeSystem.AntiTorpedoAmount - 1, ShipController.AntiTorpedoAmount);
		Assert.Contains(Host.Objects, go => go.name == "AntiTorpedo(Clone)" && go.activeSelf);
		// Fast-forward sets the time scale to 6 and the next button restores 1. Each change is
		// read after a frame.
		Click("GUI_ICONS[27]");
		Frames(1);
		Assert.Equal(6, Time.timeScale);
		Click("GUI_ICONS[28]");
		Frames(1);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void SilentRunningAirResupplyAndIndicatorsFollowTheShipsState()
	{
		ShipController ship = Submarine();
		// At depth -5 silent running can be switched on.
		ship.transform.position = new Vector3(0, -5, 0);
		ShipController.target_depth = -5;
		Frames(1);
		Click("GUI_ICONS[11]");
		Assert.True(NodeSystem.SilentMode);
		Assert.Equal("Silent running!", NodeSystem.ItemGetString);
		// Surfacing at x 700 ends silent running within 151 frames and puts the ship in zone 2.
		ship.transform.position = new Vector3(700, 0, 0);
		ShipController.target_depth = 0;
		Frames(151);
		Assert.False(NodeSystem.SilentMode);
		Assert.True(Shows("NewGUI_ZoneIndicator[2]"));
		// Diesel 50 and health 430 make the level indicator show index 1.
		ShipController.DieselStatus = 50;
		ShipController.ShipHealth = 430;
		Frames(1);
		Assert.True(Shows("NewGUI_LevelIndicator[1]"));
		NodeSystem.Cash = 3000;
		// Air resupply costs 500, so cash drops from 3000 to 2500. It sends the plane toward the
		// ship's x of 700 and hides its own button from the next frame.
		Click("InventoryTrader_ICONS[11]");
		Assert.Equal(2500, NodeSystem.Cash);
		Assert.True(ship.AirPlaneResupply.activeSelf && ship.AirPlaneResupply.GetComponent<AirPlaneSupply>().Resupply);
		Assert.Equal(700, ship.AirPlaneResupply.GetComponent<AirPlaneSupply>().NewPosition.x, 0);
		Assert.Equal("Air resupply cost: 500 $", NodeSystem.InfoBox_Header);
		Frames(1);
		Assert.False(Shows("InventoryTrader_ICONS[11]"));
		// 110 frames later the plane has refilled diesel to the tank size and has been put away
		// again.
		Frames(110);
		Assert.Equal(NodeSystem.Ship_OilTank, ShipController.DieselStatus);
		Assert.False(ship.AirPlaneResupply.activeSelf || ship.AirPlaneResupply.GetComponent<AirPlaneSupply>().Resupply);
	}

	[Fact]
	public void InGameMenuSetsSensitivityViewDistanceSoundAndQualityAndShowsStats()
	{
		// MoveSensivity is stored as 1 before the scene starts, so the first press can be checked
		// as a step to 2.
		ShipController ship = Submarine(("MoveSensivity", 1));
		Click("GUI_ICONS[23]");
		Frames(100);
		// 100 frames read as 0:02 of game time while the FPS field shows 50.0, which is consistent
		// with 50 frames per second.
		Assert.True(Shows("Game Time: \n   0:02") && Shows("FPS:50.0"));
		Click("InGameMainMenu_Indicator[1]");
		Assert.Equal(2, PlayerPrefs.GetInt("MoveSensivity"));
		// View distance 10 sets a cloning threshold of 1700. Elsewhere, view distance 3 pairs with
		// 650 and 7 with 1250.
		Click("InGameMainMenu_Indicator[9]");
		Assert.Equal(1700, LevelGenerator.CloningDistanceTreshold);
		Assert.Equal(10, PlayerPrefs.GetInt("ViewDistance"));
		Click("GUI_ICONS[30]");
		Assert.True(NodeSystem.sound);
		Assert.Equal(1, PlayerPrefs.GetInt("sound"));
		// The quality button sets quality 2 and, with it, view distance 7.
		Click("GUI_ICONS[31]");
		Assert.Equal(2, NodeSystem.HighGraphicQuality);
		Assert.Equal(7, ship.ViewDistance);
		// A press at (100, 680) closes the menu.
		ClickAt(100, 680);
		Assert.False(ship.InGameMainMenuEnabled);
	}

	[Fact]
	public void InGameMenuRestartAndQuitCountADeathAndLoadTheirScene()
	{
		ShipController ship = Submarine();
		Click("GUI_ICONS[23]");
		Frames(100);
		// The press at (100, 525) restarts: a new ShipController replaces the old one and one
		// death is saved. The later press at (100, 605) quits to MainMenu and saves a second
		// death.
		ClickAt(100, 525);
		Assert.NotSame(ship, Find<ShipController>());
		Assert.Equal(1, PlayerPrefs.GetInt("user_died"));
		Frames(1);
		Click("GUI_ICONS[23]");
		Frames(100);
		ClickAt(100, 605);
		Assert.NotNull(Find<MainMenu>());
		Assert.Equal(2, PlayerPrefs.GetInt("user_died"));
	}

	[Fact]
	public void GameOverSavesStatisticsOnceShowsItsScreenAndReturnsToTheMenu()
	{
		Submarine();
		NodeSystem.TotalEnemyKill = 4;
		// Health below zero ends the game, and kills and the death are saved within 40 frames.
		ShipController.ShipHealth = -1;
		Frames(40);
		Assert.True(ShipController.IsGameOver);
		Assert.Equal(1, PlayerPrefs.GetInt("user_died"));
		Assert.Equal(4, PlayerPrefs.GetInt("user_kills"));
		Assert.True(Shows("NewGUI_GAMEOVERBK"));
		// A press mid-screen leaves the game-over screen for the menu.
		ClickAt(800, 360);
		Assert.NotNull(Find<MainMenu>());
	}

	[Fact]
	public void GameOverScreenReturnsToTheMenuByItself()
	{
		Submarine();
		ShipController.ShipHealth = -1;
		// Without input, the menu appears between 2190 and 2210 frames after death.
		Frames(2190);
		Assert.Null(Find<MainMenu>());
		Frames(20);
		Assert.NotNull(Find<MainMenu>());
	}

	[Fact]
	public void HelpLayerCloseIsCountedUntilItStaysHidden()
	{
		// lqs starts at 6. Closing the help raises it to 7, and after a reload the help screen
		// stays hidden.
		Load("Submarine", ("lqs", 6));
		Find<ShipController>().Periscope_Object.transform.localEulerAngles = new Vector3(0, 180, 0);
		Frames(1);
		Click("Close Help");
		Assert.Equal(7, PlayerPrefs.GetInt("lqs"));
		Frames(1);
		Assert.False(Shows("Close Help"));
		Host.LoadLevel("Submarine");
		Frames(1);
		Assert.False(Shows("HelpScreens[0]"));
	}

	[Fact]
	public void CollisionCostsFiveHealthPerUnitOfSpeedAndStopsTheEngine()
	{
		ShipController ship = Submarine();
		// Speed builds for 12 frames before the uboat is placed 10 ahead. The crash costs five
		// health per unit of speed, so at speed 5 health falls from 2500 to 2475, and the engine
		// force is zeroed.
		ship.gameObject.rigidbody.velocity = new Vector3(0, 0, 5);
		Frames(12);
		ship.current_propulsion_force = 20;
		Scenes.Spawn("uboat", 0, 0, ship.transform.position.z + 10);
		Frames(1);
		Assert.InRange(ship.ShipSpeed, 4, 6);
		Assert.Equal((int)(2500 - ship.ShipSpeed * 5), ShipController.ShipHealth);
		Assert.Equal(0, ship.current_propulsion_force);
	}

	[Fact]
	public void PeriodicTicksAddTechPointsRegenerateAndUpdateZoneAndTraderRange()
	{
		// Keys "24" at 10 and "26" at 2 set the levels whose ticks together give 0.08 tech points
		// and 30 health within 501 frames.
		ShipController ship = Submarine(("24", 10), ("26", 2));
		ShipController.ShipHealth = 1000;
		ship.transform.position = new Vector3(700, 0, 0);
		Frames(501);
		Assert.Equal(2, NodeSystem.ActualZone);
		Assert.Equal(0.05f + 0.03f, NodeSystem.TechPoint, 4);
		Assert.Equal(1030, ShipController.ShipHealth);
		// At x 700 the ship is outside trader range.
		Assert.False(ship.Inventory_Trade);
		// A large Intervaller makes the environment controller move the water to the ship's x on
		// the next frame.
		Enviroment_Controller.Intervaller = 2000;
		Frames(1);
		Assert.Equal(700, Find<Enviroment_Controller>().WaterObject.transform.position.x);
	}

	[Fact]
	public void ScreenshotWritesAPngUnderPersistentDataPath()
	{
		ShipController ship = Submarine();
		// Old screenshots are deleted first so that Single finds only the one written now.
		foreach (string old in Directory.GetFiles(Application.persistentDataPath, "*scr.png")) File.Delete(old);
		ship.StartCoroutine(ship.ScreenShoot());
		Frames(1);
		byte[] png = File.ReadAllBytes(Directory.GetFiles(Application.persistentDataPath, "*scr.png").Single());
		// The file's first eight bytes must match this fixed header.
		Assert.Equal(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, png.Take(8));
	}

	[Fact]
	public void OtherPublicCallsRunToTheirResult()
	{
		ShipController ship = Submarine();
		// A touch at (550, 360) casts the ray. The hit point lands straight ahead, with x within 1
		// of 0 and z between 100 and 120.
		Input.touches = new Touch[] { new Touch { position = new Vector2(550, 360), deltaPosition = new Vector2(550, 360), phase = TouchPhase.Began } };
		Frames(1);
		ship.GetRayPoint();
		Input.touches = new Touch[0];
		Assert.Equal(0, ship.hitpointObject.transform.position.x, 1);
		Assert.InRange(ship.hitpointObject.transform.position.z, 100, 120);
		// Auto-reduce lowers quality to 2 with a threshold of 1250.
		ship.AutoReduceQualitySettings_Start();
		Assert.Equal(2, NodeSystem.HighGraphicQuality);
		Assert.Equal(1250, LevelGenerator.CloningDistanceTreshold);
		// A tech center 30 units away puts the ship in tech range.
		Scenes.Spawn("tech", 30, 0, 0);
		ship.CheckIfTechCenterIsInRange();
		Assert.True(ship.Inventory_Tech);
		ship.FPSMultipiler();
		Assert.Equal(1.2f, ship.fps_multipler);
		ship.heading = true;
		// A target 100 to the right turns the heading by a small positive angle in one call.
		ship.hitpointObject.transform.position = new Vector3(100, 0, 0);
		ship.HeadToTarget();
		Assert.InRange(ship.transform.eulerAngles.y, 0.001f, 1);
		ship.propulsion_force_to_achive = 10;
		// A press at (976, 460) handled by StandardControlls drops the propulsion target from 10
		// to 0.
		Host.Click = new Vector2(976, 460);
		ship.StandardControlls();
		Assert.Equal(0, ship.propulsion_force_to_achive);
		LevelGenerator level = Find<LevelGenerator>();
		// The origin with spacing 100 passes, while an existing object's own position fails even
		// with spacing 10.
		Assert.True(level.CheckLevelComponentDistance(100, Vector3.zero));
		Assert.False(level.CheckLevelComponentDistance(10, level.Object_Positions[0]));
	}
}
