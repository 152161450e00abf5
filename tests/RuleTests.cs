/*
 * These tests check the level model's progression, which level comes next and which location holds
 * it, and that the saved progress never goes down. They also check the option defaults, the floor
 * on aim sensitivity and the wrap of the retry counter, through the models directly or by playing
 * a level.
 */
using UnityEngine;
using Xunit;

// The rules that play rests on: progress, options, sensitivity and the retry counter.
public class RuleTests : GameTest
{
	static LevelModel Levels { get { return GameObject.FindGameObjectWithTag("LevelModel").GetComponent<LevelModel>(); } }

	[Fact]
	public void LevelCountIsSeededOnceAndNextLevelStopsAtTheLastAndMovesToSceneTwo()
	{
		Commands.Begin();
		Assert.Equal(20, PlayerPrefs.GetInt("LevelCount"));
		// Going on from level 9 gives level 10 in location 2.
		Levels.SetLoadLevel(9, 1);
		Levels.SetNextLevel();
		Assert.Equal(new[] { 10, 2 }, new[] { Levels.LoadLevelId, Levels.Location });
		Levels.SetLoadLevel(19, 2);
		Levels.SetNextLevel();
		// Level 19 is the last, so asking for the next one keeps it.
		Assert.Equal(19, Levels.LoadLevelId);
		EngineHost.Reset();
		PlayerPrefs.SetInt("LevelCount", 12);
		Commands.Begin();
		// A LevelCount already in the prefs is not overwritten by the seed of 20.
		Assert.Equal(12, PlayerPrefs.GetInt("LevelCount"));
	}

	[Fact]
	public void WinningAnEarlierLevelNeverLowersTheSavedProgress()
	{
		PlayerPrefs.SetInt("CompletedLevelId", 5);
		Commands.Begin();
		Play("click PlayButton", "click StartButton", "wait 3");
		KillBoth();
		Play("wait 1.5");
		Assert.Equal("WIN/MENU/NEXT", Dialog);
		// Winning level 0 leaves the saved 5 unchanged.
		Assert.Equal(5, PlayerPrefs.GetInt("CompletedLevelId"));
	}

	[Fact]
	public void OptionsDefaultToHalfAndLeftAndAnUnknownHandIsTheDefault()
	{
		OptionModel options = Make("Options", typeof(OptionModel)).GetComponent<OptionModel>();
		options.GetOptions();
		Assert.Equal(0.5f, options.Sensitivity);
		Assert.Equal(0, options.Hand);
		options.ChangeHand("right hand");
		Assert.Equal(1, options.Hand);
		options.ChangeHand("both hands");
		Assert.Equal(0, options.Hand);
	}

	[Fact]
	public void SensitivityBelowTheFloorGivesTheSlowestAim()
	{
		StartLevel();
		Player.GetComponent<PlayerView>().SetSensitivity(0.02f);
		// 0.02 is below the floor, so the aim gets the lowest sensitivityX, 0.15.
		Assert.Equal(0.15f, Player.GetComponent<FPSController>().sensitivityX, 4);
	}

	[Fact]
	public void RetryCounterWrapsAfterThreeAndResetsForAnotherLevel()
	{
		Ad_Manager.counter = 3;
		StartLevel();
		// Starting level 0 with the counter at 3 wraps it to 0, and going on to the next level
		// keeps it at 0.
		Assert.Equal(0, Ad_Manager.counter);
		KillBoth();
		Play("wait 1.5", "click ButtonTwo", "wait 3");
		Assert.Equal(0, Ad_Manager.counter);
	}
}
