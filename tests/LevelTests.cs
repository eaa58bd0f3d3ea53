/*
 * Checks how the level generator places islands and structures and what it does by distance:
 * cloning and culling islands around the ship, destroying far clones, waking enemies and revealing
 * cargo. Expected counts are computed from LevelGenerator's own position arrays. Each range check
 * advances about 40 frames so the periodic update has run before asserting.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;
using static Game;

public class LevelTests
{
	[Fact]
	public void LevelHoldsIslandsAndStructuresByDensityAwayFromTheStart()
	{
		// Density 2 yields 370 islands and 10 structures. The first 369 and the first 9 are at
		// least 180 from the start.
		Submarine(("level_density", 2));
		LevelGenerator level = Find<LevelGenerator>();
		Assert.Equal(370, level.Object_Positions.Length);
		Assert.Equal(10, LevelGenerator.Structure_Positions.Length);
		Assert.All(level.Object_Positions.Take(369), p => Assert.True(p.magnitude >= 180));
		Assert.All(LevelGenerator.Structure_Positions.Take(9), p => Assert.True(p.magnitude >= 180));
	}

	[Fact]
	public void IslandsNearTheShipAreClonedCulledAndFarOnesDestroyed()
	{
		ShipController ship = Submarine();
		LevelGenerator level = Find<LevelGenerator>();
		Frames(40);
		// Only the first 299 positions are counted as islands cloned within 1550. Both the tagged
		// count and the visible-object total must equal that number.
		int near = level.Object_Positions.Take(299).Count(p => Vector3.Distance(p, ship.transform.position) < 1550);
		Assert.Equal(near, Tagged("combine").Length);
		Assert.Equal(near, NodeSystem.TotalVisibleObjects);
		int i = Array.FindIndex(level.Object_Clones, c => c != null);
		GameObject clone = level.Object_Clones[i];
		// A clone carries its slot's stored rotation and scale.
		Assert.True(Quaternion.Angle(clone.transform.rotation, Quaternion.Euler(0, level.Object_RotationY[i], 0)) < 0.1f);
		Assert.Equal(level.Object_Scale[i], clone.transform.localScale.x);
		Assert.NotNull(clone.GetComponent<OnBecameVisible_Swicher>());
		Assert.Equal(LevelGenerator.Structure_Positions.Take(7).Count(p => p.magnitude < 1550), level.Structure_Clones.Count(c => c != null));

		level.CullingModule();
		foreach (GameObject c in level.Object_Clones.Where(c => c != null))
		{
			Vector3 d = c.transform.position - ship.Periscope_Camera.transform.position;
			if (Mathf.Abs(d.z) > 0.2f * d.magnitude) Assert.Equal(d.z > 0, c.renderer.enabled);
		}
		// Camera mode 2 darkens the island material and turns the radar on, and mode 3 restores
		// white.
		ship.ChangeCameraMode(2);
		Frames(1);
		Assert.Equal(Color.black, level.IslandMaterial.colors["_Color"]);
		level.CullingModule();
		Assert.True(RadarSystem.RadarEnabled);
		ship.ChangeCameraMode(3);
		Frames(1);
		Assert.Equal(Color.white, level.IslandMaterial.colors["_Color"]);

		// At 20000 away every clone is destroyed.
		ship.transform.position = new Vector3(20000, 0, 0);
		Frames(41);
		Assert.All(level.Object_Clones, c => Assert.Null(c));
	}

	[Fact]
	public void EnemiesWakeWithin1000AndCargoShowsWithinTheDetectorRange()
	{
		Submarine();
		LevelGenerator level = Find<LevelGenerator>();
		GameObject crate = Scenes.Spawn("cargo", 20, 0, 20);
		Frames(41);
		// Only the first uboat is within 1000 and wakes. The cargo about 28 away is shown and
		// flagged in range, and its icon is drawn a frame later.
		Assert.True(level.enemy_uboat[0].activeSelf);
		Assert.False(level.enemy_uboat[1].activeSelf);
		Assert.False(level.enemy_apache[0].activeSelf);
		Assert.True(crate.renderer.enabled);
		Assert.True(NodeSystem.CargoInRange);
		Frames(1);
		Assert.True(Shows("GUI_ICONS[24]"));
	}

	[Fact]
	public void RangesEndAt1000ForEnemiesAtEveryQualityAndAtTheDetectorForCargo()
	{
		ShipController ship = Submarine(("HighGraphicQuality", 2));
		GameObject far = Find<LevelGenerator>().enemy_uboat[1];
		// Positions 499 and 501 straddle the 1000 wake distance for uboat[1]. Cargo 149 and 151
		// away straddles a detector range of 150, and each crate starts in the opposite render
		// state.
		ship.transform.position = new Vector3(499, 0, 0);
		Frames(41);
		Assert.False(far.activeSelf);
		ship.transform.position = new Vector3(501, 0, 0);
		GameObject inside = Scenes.Spawn("cargo", 501, 0, -149), outside = Scenes.Spawn("cargo", 501, 0, -151);
		inside.renderer.enabled = false;
		outside.renderer.enabled = true;
		Frames(41);
		Assert.True(far.activeSelf);
		Assert.True(inside.renderer.enabled);
		Assert.False(outside.renderer.enabled);
	}
}
