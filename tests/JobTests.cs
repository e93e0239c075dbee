using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JobTests
{
	/// <summary>
	/// This click lands at 768,42 on the 800x600 screen, and the pause tests expect it to open
	/// pauseMenu.
	/// </summary>
	const string pause = "click:0.96,0.07";

	/// <summary>
	/// Only the current frame's textures are listed, because PlayFrame clears the list at the start
	/// of each frame.
	/// </summary>
	static string[] Drawn()
	{
		return GUI.drawn.Select(texture => texture.name).ToArray();
	}

	// Plays the events in a new scene of the level and returns the scene it loads, with time running.
	static int Load(string level, params string[] events)
	{
		MonoBehaviour script = Host.BuildScene(level);
		foreach (string evt in events)
		{
			Host.PlayFrame(script, evt);
		}
		// Every load is expected with time running. Value throws if no scene was asked for.
		Assert.Equal(1, Time.timeScale);
		return Application.levelAsked.Value;
	}

	[Theory]
	[InlineData("imediatally_add", 0f)]
	[InlineData("player_collistion_level01", 1f)]
	[InlineData("player_collistion_level02", 1f)]
	[InlineData("player_collistion_level03", 1f)]
	public void StartShowsAnInterstitial(string script, float timeScale)
	{
		// The count is static and grows across tests, so only the increase is checked.
		int shown = AdmobVNTIS_Interstitial.shown;
		// Time is stopped first, so the expected value shows whether Start set it to 1 or left it
		// at 0.
		Time.timeScale = 0;
		Host.BuildScene(script);
		Assert.Equal(shown + 1, AdmobVNTIS_Interstitial.shown);
		Assert.Equal(timeScale, Time.timeScale);
	}

	[Theory]
	[InlineData("player_collistion_level01", false)]
	[InlineData("player_collistion_level02", false)]
	[InlineData("player_collistion_level03", true)]
	public void ThirdCrossingOpensTheTrackAndSixthEndsTheLevel(string level, bool hasStoper)
	{
		// dynamic gives access to fields that only the level scripts declare, such as counter and
		// start.
		dynamic script = Host.BuildScene(level);
		for (int crossing = 1; crossing <= 6; crossing++)
		{
			Host.PlayFrame(script, "ending");
			Assert.Equal(crossing, script.counter);
			// start is destroyed from the third crossing on; for example, crossing 2 expects false
			// and crossing 3 expects true.
			Assert.Equal(crossing >= 3, script.start.destroyed);
			if (hasStoper)
			{
				Assert.Equal(crossing >= 3, script.stoper1.destroyed);
			}
			Assert.Equal(crossing < 6, script.carcon.enabled);
			Assert.Equal(crossing == 6, script.nextlevel);
			Assert.Equal(crossing == 6 ? new[] { "NextLevelMenu" } : new string[0], Drawn());
		}
	}

	/// <summary>
	/// Of these cases, only a fall on level03 is expected to leave the run going.
	/// </summary>
	[Theory]
	[InlineData("player_collistion_level01", "trafic", true)]
	[InlineData("player_collistion_level01", "falling", true)]
	[InlineData("player_collistion_level02", "trafic", true)]
	[InlineData("player_collistion_level02", "falling", true)]
	[InlineData("player_collistion_level03", "trafic", true)]
	[InlineData("player_collistion_level03", "falling", false)]
	public void CrashOrFallEndsTheRun(string level, string evt, bool ends)
	{
		dynamic script = Host.BuildScene(level);
		Host.PlayFrame(script, evt);
		Assert.Equal(ends, script.gameover);
		Assert.Equal(!ends, script.carcon.enabled);
		Assert.Equal(ends ? new[] { "GameOverMenu" } : new string[0], Drawn());
	}

	[Theory]
	[InlineData("player_collistion_level01")]
	[InlineData("player_collistion_level02")]
	[InlineData("player_collistion_level03")]
	public void OtherTagsChangeNothing(string level)
	{
		dynamic script = Host.BuildScene(level);
		// These are sent directly so that each tag reaches the other handler: Trafic through a
		// trigger exit and Ending through a collision.
		script.SendMessage("OnTriggerExit", new Collider { gameObject = new GameObject { tag = "Trafic" } });
		script.SendMessage("OnCollisionEnter", new Collision { gameObject = new GameObject { tag = "Ending" } });
		Host.PlayFrame(script, "frame");
		Assert.Equal(0, script.counter);
		Assert.False(script.gameover);
		Assert.True(script.carcon.enabled);
		Assert.Empty(Drawn());
	}

	[Theory]
	[InlineData("player_collistion_level01")]
	[InlineData("player_collistion_level02")]
	[InlineData("player_collistion_level03")]
	public void PauseStopsTimeUntilResume(string level)
	{
		MonoBehaviour script = Host.BuildScene(level);
		Host.PlayFrame(script, pause);
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(new[] { "pauseMenu" }, Drawn());
		// The resume click lands at 520,285. Time stays stopped through that frame and runs again
		// only in the next one.
		Host.PlayFrame(script, "click:0.65,0.475");
		Assert.Equal(0, Time.timeScale);
		Host.PlayFrame(script, "frame");
		Assert.Equal(1, Time.timeScale);
		Assert.Empty(Drawn());
	}

	[Theory]
	[InlineData("player_collistion_level01", 2, 3)]
	[InlineData("player_collistion_level02", 3, 4)]
	[InlineData("player_collistion_level03", 4, 2)]
	public void MenuButtonsLoadTheirScenes(string level, int restart, int next)
	{
		// After six crossings the next-level menu is up, and the click's x picks the button: 0.45
		// restarts, 0.55 goes to the next level and 0.65 goes to scene 1.
		string[] laps = Enumerable.Repeat("ending", 6).ToArray();
		Assert.Equal(restart, Load(level, "trafic", "click:0.475,0.475"));
		Assert.Equal(1, Load(level, "trafic", "click:0.625,0.475"));
		Assert.Equal(restart, Load(level, laps.Append("click:0.45,0.475").ToArray()));
		Assert.Equal(next, Load(level, laps.Append("click:0.55,0.475").ToArray()));
		Assert.Equal(1, Load(level, laps.Append("click:0.65,0.475").ToArray()));
		Assert.Equal(restart, Load(level, pause, "click:0.45,0.475"));
		Assert.Equal(1, Load(level, pause, "click:0.55,0.475"));
	}

	[Theory]
	[InlineData("player_collistion_level01")]
	[InlineData("player_collistion_level02")]
	[InlineData("player_collistion_level03")]
	public void EscapeLoadsTheMenuWithTimeRunning(string level)
	{
		// Escape while paused loads scene 1, and Load checks that time was set running again.
		Assert.Equal(1, Load(level, pause, "escape"));
	}
}
