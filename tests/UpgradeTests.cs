/*
 * Drives the Upgrade scene. Open loads it with chosen PlayerPrefs and waits for the panels, then
 * tests press + and the page and save buttons and compare Upgrade fields with the stored prefs.
 * The last test loads both scenes with the same levels. It checks that each public static
 * NodeSystem field with a same-named Upgrade field holds the same value.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;
using static Game;

public class UpgradeTests
{
	// The panels slide in from off screen first.
	static Upgrade Open(params (string, int)[] prefs)
	{
		Load("Upgrade", prefs);
		Frames(150);
		return Find<Upgrade>();
	}

	[Fact]
	public void PlusBuysALevelAndNextPageWrapsWithItsModelAndCamera()
	{
		Upgrade upgrade = Open(("upgradepoint", 2));
		// A fresh load stores no level under keys 0 to 49.
		Assert.Equal(0, Enumerable.Range(0, 50).Sum(i => PlayerPrefs.GetInt(i.ToString())));
		// + raises level 1 and takes one point from the pool of 2.
		Click("+");
		Assert.Equal(1, upgrade.UpgradePoint[1]);
		Assert.Equal(1, upgrade.AvaiableUpgradePoint);
		Frames(1);
		Assert.True(Shows("3000") && Shows("UPGRADE_ICONS[1]"));
		// The next-page press at (990, 684) shows ship 1's model and moves the camera to its slot
		// within 300 frames. Five more presses wrap from page 5 back to 0.
		ClickAt(990, 684);
		Assert.Equal(1, upgrade.GUIScreen);
		Assert.True(upgrade.GUIShipGameObjects[1].activeSelf && !upgrade.GUIShipGameObjects[0].activeSelf);
		Frames(300);
		Assert.True(Shows("Ship Movement"));
		Assert.True(Vector3.Distance(upgrade.MainCamera.transform.position, upgrade.CamPos[1].transform.position) < 0.01f);
		Assert.True(Quaternion.Angle(upgrade.MainCamera.transform.rotation, upgrade.CamPos[1].transform.rotation) < 0.1f);
		for (int page = 2; page <= 6; page++) ClickAt(990, 684);
		Assert.Equal(0, upgrade.GUIScreen);
		Assert.True(upgrade.GUIShipGameObjects[0].activeSelf);
	}

	[Fact]
	public void PlusStopsAtLevelTenAndAtAnEmptyPool()
	{
		Upgrade upgrade = Open(("upgradepoint", 1), ("1", 10));
		// Four + buttons are drawn. Level 1 stays at 10, and the single pool point goes to level
		// 2.
		Assert.Equal(4, Host.Drawn.Count(d => d.text == "+"));
		Click("+");
		Click("+");
		Assert.Equal(10, upgrade.UpgradePoint[1]);
		Assert.Equal(1, upgrade.UpgradePoint[2]);
		Assert.Equal(0, upgrade.AvaiableUpgradePoint);
	}

	[Fact]
	public void SaveAndBackStoresLevelsAndPoolAndRevertRefundsEveryLevel()
	{
		Open(("upgradepoint", 2), ("5", 3));
		Click("+");
		// Save and back at (110, 684) stores the levels and the remaining pool of 1. Revert at
		// (330, 684) refunds 1 + 3 levels plus that 1, giving 5, and clears every level key.
		ClickAt(110, 684);
		Assert.NotNull(Find<MainMenu>());
		Assert.Equal(1, PlayerPrefs.GetInt("1"));
		Assert.Equal(3, PlayerPrefs.GetInt("5"));
		Assert.Equal(1, PlayerPrefs.GetInt("upgradepoint"));
		Host.LoadLevel("Upgrade");
		Frames(150);
		ClickAt(330, 684);
		Assert.Equal(5, PlayerPrefs.GetInt("upgradepoint"));
		Assert.Equal(5, Find<Upgrade>().AvaiableUpgradePoint);
		Assert.All(Enumerable.Range(0, 50), i => Assert.Equal(0, PlayerPrefs.GetInt(i.ToString())));
	}

	[Fact]
	public void ActivityReportIsSentOnlyWhenKey177IsOneWithEscapedValues()
	{
		// Without key 177 set to 1 no WWW request is logged. With it, the pool of 3 goes out in
		// the escaped query.
		Assert.DoesNotContain("WWW", Output(() => Load("Upgrade", ("upgradepoint", 3))));
		string sent = Output(() => Load("Upgrade", ("upgradepoint", 3), ("177", 1)));
		Assert.Contains("write.php?&s1=ID.xml&s2=AvaiableUpgrade%5B+3+%5D+TotalPoints%5B+0+%5D+Missions%5B+0+%5D", sent);
	}

	[Fact]
	public void NodeSystemMaximaFollowTheUpgradeFormulasOfTheSavedLevels()
	{
		// Keys 0 to 26 are all set to level 3.
		var levels = Enumerable.Range(0, 27).Select(i => (i.ToString(), 3)).ToArray();
		Upgrade upgrade = Open(levels);
		Assert.Equal(4000, upgrade.Ship_Health);
		Assert.Equal(42, upgrade.Ship_MaxPropulsion);
		Assert.Equal(10, upgrade.TorpedoSpeed);
		Assert.Equal(19, upgrade.AirDefense_shootinterval);
		Load("Submarine", levels);
		foreach (FieldInfo node in typeof(NodeSystem).GetFields(BindingFlags.Public | BindingFlags.Static))
		{
			FieldInfo same = typeof(Upgrade).GetField(node.Name);
			if (same != null && node.Name != "AvaiableUpgradePoint")
				Assert.Equal(System.Convert.ToSingle(same.GetValue(upgrade)), System.Convert.ToSingle(node.GetValue(null)));
		}
		// The air defence gun starts with its ammo at the maximum.
		Assert.Equal(NodeSystem.AirDefense_Maxammo, NodeSystem.AirDefense_ammo);
	}
}
