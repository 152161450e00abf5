/*
 * Each test drives the game from the start scene through text commands, such as clicks, drags,
 * slider changes, keys and waits, run by Play. It then reads back what is shown, the log, standard
 * output, the prefs and component fields. Together these cover level loading, the level map,
 * aiming, zoom, shots, enemy return fire, winning, losing with the retry counter, pausing and
 * options.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// What a player does, played through the start's scenes and commands.
public class FlowTests : GameTest
{
	/// <summary>
	/// A killed enemy's radar blip turns this grey.
	/// </summary>
	static readonly Color Dead = new Color(0.5f, 0.5f, 0.5f);

	[Fact]
	public void PlayWithNoProgressLoadsLevelZero()
	{
		Commands.Begin();
		Assert.Contains("PlayButton", Play("show"));
		Play("click PlayButton");
		Assert.True(Shown("Loading"));
		Play("wait 3");
		Assert.Equal(new Vector3(200, 0, -30).ToString(), Player.transform.position.ToString());
		Assert.NotNull(GameObject.Find("shootPoint_0"));
		// Level 0 has two enemies, so the radar holds one blip for each.
		Assert.Equal(2, Blips.Length);
		Assert.True(Shown("ShootButton"));
		Assert.Equal("PAUSE", GameObject.FindGameObjectWithTag("DialogModel").GetComponent<DialogModel>().DialogHeader);
	}

	[Fact]
	public void LevelMapOpensTheNextLevelAndStartsTheChosenOne()
	{
		PlayerPrefs.SetInt("CompletedLevelId", 11);
		Commands.Begin();
		Play("click PlayButton");
		Assert.True(Shown("Menu"));
		// With level 11 completed, levels 0 to 11 show stars and no lock, level 12 is open without
		// stars, and level 13 is still locked.
		Assert.All(Enumerable.Range(0, 12), id => Assert.True(Find<LevelView>("Level" + id).stars.activeSelf && !Find<LevelView>("Level" + id).lockLevel.activeSelf));
		Assert.False(Find<LevelView>("Level12").lockLevel.activeSelf);
		Assert.False(Find<LevelView>("Level12").stars.activeSelf);
		Assert.True(Find<LevelView>("Level13").lockLevel.activeSelf);
		Play("click Level12", "click StartButton", "wait 3");
		Assert.NotNull(GameObject.Find("shootPoint_12"));
		Assert.Null(GameObject.Find("shootPoint_0"));
		Assert.Equal(12, GameObject.FindGameObjectWithTag("LoadController").GetComponent<LoadController>().currentLevelId);
		Assert.Equal(2, Blips.Count(b => b.gameObject.activeSelf));
	}

	[Fact]
	public void DragOnTheRightHandPadTurnsTheCamera()
	{
		PlayerPrefs.SetInt("Hand", 1);
		StartLevel();
		Assert.True(Shown("RightZoom") && Shown("RightInput"));
		Assert.False(Shown("LeftZoom") || Shown("LeftInput"));
		Play("drag RightInput 80 -40");
		// The drag gives 10 degrees of yaw for 80 pixels across and 5 degrees of pitch down for 40
		// pixels up, which is 8 pixels per degree; the wait shows that the view then holds still.
		Assert.Equal("(5.0, 10.0, 0.0)", Camera.main.transform.rotation.eulerAngles.ToString());
		Play("wait 1");
		Assert.Equal("(5.0, 10.0, 0.0)", Camera.main.transform.rotation.eulerAngles.ToString());
	}

	[Fact]
	public void ZoomShowsTheScopeAndNarrowsAStepPerSliderChange()
	{
		StartLevel();
		Play("click ZoomButton");
		Assert.True(Shown("Scope"));
		Assert.Equal(30f, Camera.main.fieldOfView);
		Play("slide ZoomSlider 0.2", "slide ZoomSlider 0.9");
		// Two slider changes take 30 to 20 and a fall from 0.9 to 0.5 gives 25, so each change
		// moves one 5-degree step and the slider's value itself does not set the angle.
		Assert.Equal(20f, Camera.main.fieldOfView);
		Play("slide ZoomSlider 0.5");
		Assert.Equal(25f, Camera.main.fieldOfView);
		Play("click ZoomButton");
		Assert.False(Shown("Scope"));
		Assert.Equal(60f, Camera.main.fieldOfView);
		Play("click ZoomButton");
		// Zooming again starts over at 30, not at the 20 left from earlier.
		Assert.Equal(30f, Camera.main.fieldOfView);
	}

	[Fact]
	public void BodyShotKillsAndAlertsTheOthers()
	{
		StartLevel();
		// At half the health a bullet, the first body shot wounds and the second kills.
		Player.GetComponent<GunHanddle>().bullet.GetComponent<BulletHandler>().damage = 50;
		// Dragging 8 pixels down aims one degree lower, from the head to the body.
		Play("drag LeftInput 0 -8", "click ShootButton", "wait 0.2");
		Assert.Contains("Object name = Body", Log.ToString());
		Assert.NotEqual(Dead, Blips[0].color);
		Play("click ShootButton", "wait 0.2");
		Assert.Equal(Dead, Blips[0].color);
		Assert.All(All<EnemyAI>(), enemy => Assert.True(enemy.playerInSight));
		// A body shot brings no slow motion.
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void HeadShotFollowsTheBulletInSlowMotionThenTimeComesBack()
	{
		StartLevel();
		Play("click ShootButton");
		Assert.Equal(0.01f, Time.timeScale);
		// While the bullet flies no enabled camera on an object tagged MainCamera is active, so
		// Camera.main gives null.
		Assert.Null(Camera.main);
		string screen = Play("wait 0.5", "show");
		Assert.Contains("camera BulletCamera", screen);
		Assert.Contains("time scale 0.01", screen);
		Transform bulletCamera = GameObject.Find("BulletCamera").transform;
		float start = bulletCamera.position.z;
		Play("wait 2");
		Assert.True(bulletCamera.position.z > start + 5);
		Assert.NotEqual(Dead, Blips[0].color);
		Play("wait 4");
		Assert.Equal(Dead, Blips[0].color);
		// The camera followed the bullet to within a unit of the head at z 0 before it was removed.
		Assert.True(bulletCamera.position.z > -2.5);
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal("PlayerCamera", Camera.main.name);
		Assert.False(GameObject.Find("BulletCamera").GetComponent<Camera>().enabled);
		Assert.Contains("camera PlayerCamera", Play("show"));
		Assert.Empty(All<BulletHandler>());
	}

	[Fact]
	public void MissAlertsEveryEnemyThatTakesCoverAndFires()
	{
		StartLevel();
		// Dragging 100 pixels up aims 12.5 degrees high, so the shot misses every enemy.
		Play("drag LeftInput 0 100", "click ShootButton", "wait 0.1");
		Assert.All(All<EnemyAI>(), enemy => Assert.True(enemy.playerInSight));
		Assert.Equal(new Color(1, 0, 0), Blips[1].color);
		Play("wait 7");
		// The second enemy has reached its cover at (210, 0, -20).
		Assert.Equal(new Vector3(210, 0, -20).ToString(), All<EnemyAI>()[1].transform.position.ToString());
		// Both enemies have fired three times, and each shot hurts once, by 12.
		Assert.Equal(100 - 6 * 12, Player.GetComponent<PlayerView>().PlayerHealth);
		Assert.Contains("play hit", Log.ToString());
	}

	[Fact]
	public void KillingTheLastEnemyWinsSavesAndNextLoadsLevelOne()
	{
		StartLevel();
		// The scope is left open at the win, so that the next level can show that it is closed.
		Play("click ZoomButton", "slide ZoomSlider 0.5");
		KillBoth();
		Play("wait 1.5");
		Assert.Equal("WIN/MENU/NEXT", Dialog);
		// The completed level id is saved as 0, the level just won.
		Assert.Equal(0, PlayerPrefs.GetInt("CompletedLevelId", -1));
		Play("click ButtonTwo", "wait 3");
		Assert.Contains("interstitial shown", Log.ToString());
		Assert.Equal(1, GameObject.FindGameObjectWithTag("LoadController").GetComponent<LoadController>().currentLevelId);
		Assert.True(Shown("ShootButton"));
		// The scope of the won level is closed and the new level's view answers the pad.
		Assert.False(Shown("Scope"));
		Play("drag LeftInput 80 0");
		Assert.Equal("(0.0, 10.0, 0.0)", Camera.main.transform.rotation.eulerAngles.ToString());
	}

	[Fact]
	public void HealthPastZeroLosesAndRetryCountsUpToAnAd()
	{
		StartLevel();
		// Starting level 0 raised the retry counter from the 0 that each test starts with to 1.
		Assert.Equal(1, Ad_Manager.counter);
		Play("drag LeftInput 0 100", "click ShootButton", "wait 25");
		Assert.Equal("LOSE/MENU/RETRY", Dialog);
		Assert.True(Player.GetComponent<PlayerView>().PlayerHealth < 0);
		Play("click ButtonTwo", "wait 3");
		// The retry reloads level 0 with full health and raises the counter to 2.
		Assert.Equal(2, Ad_Manager.counter);
		Assert.Equal(100, Player.GetComponent<PlayerView>().PlayerHealth);
		Assert.NotNull(GameObject.Find("shootPoint_0"));
		Play("drag LeftInput 0 100", "click ShootButton", "wait 25");
		// After the second loss the counter reads 0 and no interstitial has appeared yet; it comes
		// with the retry click that follows.
		Assert.Equal(0, Ad_Manager.counter);
		Assert.DoesNotContain("interstitial", Log.ToString());
		Play("click ButtonTwo");
		Assert.Contains("interstitial shown", Log.ToString());
	}

	[Fact]
	public void WinningTheLastLevelCongratulatesAndMoreOpensThePage()
	{
		// Level 19 opens after level 18, and it is the last of the 20 levels.
		PlayerPrefs.SetInt("CompletedLevelId", 18);
		Commands.Begin();
		Play("click PlayButton", "click Level19", "click StartButton", "wait 3");
		KillBoth();
		Play("wait 1.5");
		Assert.Equal("CONGRATULATIONS/MENU/MORE", Dialog);
		Play("click ButtonTwo", "wait 1");
		Assert.Contains("open URL https://play.google.com/store/apps/developer?id=Example+Studio", Out.ToString());
		// The MORE button opens the developer's store page while the dialog stays up.
		Assert.True(Shown("Dialog"));
	}

	[Fact]
	public void EscapePausesOnlyInALevelResumeReturnsAndMenuGoesBack()
	{
		Commands.Begin();
		// Escape in the menu pauses nothing.
		Play("key Escape");
		Assert.True(Shown("Menu"));
		Assert.False(Shown("Dialog"));
		Play("click OptionsButton", "click RightHand", "click SaveButton", "click PlayButton", "wait 3", "key Escape");
		Assert.Equal("PAUSE/MENU/RESUME", Dialog);
		Play("click ButtonTwo", "wait 1");
		Assert.True(Shown("ShootButton"));
		Play("key Escape", "wait 1", "click ButtonOne", "wait 3");
		Assert.True(Shown("PlayButton"));
		Assert.Null(GameObject.Find("DataLoader"));
		// Going back to the menu removes the level's DataLoader and leaves a single
		// SingletonController.
		Assert.Single(All<SingletonController>());
	}

	[Fact]
	public void SavedOptionsApplyAtTheNextLevel()
	{
		Commands.Begin();
		Play("click OptionsButton", "click RightHand", "click SaveButton");
		Assert.True(Shown("Menu"));
		Play("click PlayButton", "wait 3");
		// The saved right hand moves the input pad, and the default sensitivity of 0.5 gives a
		// sensitivityX of 2.5.
		Assert.Equal(2.5f, Player.GetComponent<FPSController>().sensitivityX, 4);
		Assert.True(Shown("RightInput"));
		Assert.False(Shown("LeftInput"));
	}

	[Fact]
	public void HealthLabelShowsThePercentageOnceTheGameWindowIsIn()
	{
		StartLevel();
		Assert.Equal("100%", Find<UILabel>("HealthBar").text);
		Player.GetComponent<PlayerView>().PlayerHealth = 76;
		Play("wait 0.1");
		// The label changes only when ResetHealthBar is called.
		GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>().ResetHealthBar();
		Assert.Equal("76%", Find<UILabel>("HealthBar").text);
	}

	[Fact]
	public void RateOpensTheStoreAndQuitKeepsThePrefs()
	{
		Commands.Begin();
		Play("click RateButton");
		Assert.Contains("open URL https://play.google.com/store/apps/details?id=", Out.ToString());
		Play("click OptionsButton", "click RightHand", "click SaveButton", "click QuitButton");
		Assert.True(EngineHost.QuitRequested);
		EngineHost.PrefsPath = EngineHost.PrefsPath; // read the file again
		// The hand saved before quitting is still in the prefs file when it is read again.
		Assert.Equal(1, PlayerPrefs.GetInt("Hand"));
	}
}
