/*
 * Walks the main menu: its buttons reach the Upgrade and Submarine scenes and a help screen that
 * pages through three screens and wraps.
 */
using UnityEngine;
using Xunit;
using static Game;

public class MenuTests
{
	[Fact]
	public void MainMenuButtonsReachTheirSceneOrScreen()
	{
		Load("MainMenu");
		Click("How to Play");
		Frames(1);
		Assert.True(Shows("Next Page [0/2]"));
		Click("Back");
		Frames(1);
		Click("Upgrade");
		Assert.NotNull(Find<Upgrade>());
		Application.LoadLevel("MainMenu");
		Frames(1);
		// Play loads the submarine scene.
		Click("Play");
		Assert.NotNull(Find<ShipController>());
	}

	[Fact]
	public void HelpScreenPagesAndWrapsOpensLinksAndBackHidesIt()
	{
		Load("MainMenu");
		// State 3 opens the help screen directly.
		MainMenu.MAinMenuGUIState = 3;
		Frames(1);
		Assert.True(Shows("Controls") && Shows("ICONS[5]") && !Shows("ICONS[6]"));
		Click("Next Page [0/2]");
		Frames(1);
		Assert.True(Shows("Weapons") && Shows("ICONS[6]") && Shows("Air defence gun"));
		Click("Next Page [1/2]");
		Frames(1);
		Assert.True(Shows("Systems") && Shows("ICONS[12]") && !Shows("ICONS[11]"));
		// Next on the last page [2/2] wraps back to page 0.
		Click("Next Page [2/2]");
		Frames(1);
		Assert.True(Shows("Next Page [0/2]"));
		// Output captures what the link buttons log, and the asserts check it for their OpenURL
		// lines.
		string opened = Output(() => { Click("Official Website"); Click("How to Play (Video)"); });
		Assert.Contains("OpenURL: http://www.game-studio.example/wordpress/?page_id=172", opened);
		Assert.Contains("OpenURL: https://www.youtube.com/watch?v=QvMS8h5hOD4", opened);
		Click("Back");
		Frames(1);
		Assert.False(Shows("Next Page"));
		Assert.True(Shows("How to Play"));
	}
}
