/*
 * Every test gets a new GameTests and so a new Game, but the saved values, the Android call log,
 * the quit flag, the time scale, the screen timeout and the scripts' statics all live in statics.
 * The constructor therefore resets them before loading Menu, and the tests cannot run side by
 * side. Tests drive the game with the same command text the console host reads, then read objects
 * by name from game.objects.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives the start's scenes as a person would, with clicks, keys, frames and saved values, and
/// checks what the person would see.
/// </summary>
public class GameTests
{
	readonly Game game = new Game();

	public GameTests()
	{
		// Clearing comes before Load, so whatever Load's first frame records, such as a saved
		// value or an ad call, stays for the test to see. BIKEIndex and BIKECost are zeroed here
		// because Load keeps statics.
		PlayerPrefs.DeleteAll();
		AndroidJavaClass.calls.Clear();
		Application.quitAsked = false;
		Screen.sleepTimeout = 0;
		Time.timeScale = 1;
		PlayerSelection_Script.BIKEIndex = 0;
		buyPopUP.BIKECost = 0;
		game.Load("Menu");
	}

	/// <summary>
	/// Reads activeSelf only, so unlike Show it ignores whether the object's panel is active.
	/// </summary>
	bool Shown(string name) => game.objects[name].activeSelf;

	string Text(string name) => game.objects[name].GetComponent<Text>().text;

	void AssertMenuView()
	{
		Transform camera = game.objects["MainCamera"].transform;
		// Compared through the stub's ToString, so only to two decimals.
		Assert.Equal("(3.70, 18.00, 51.60)", camera.position.ToString());
		Assert.Equal("(0.00, 180.00, 0.00)", camera.eulerAngles.ToString());
	}

	[Fact]
	public void MainMenuKeepsTheScreenAwakeQuitsOnEscapeAndWipesSavesOnF1()
	{
		// The constructor set the timeout to 0, so this proves that Menu's own first frame changed
		// it.
		Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
		game.Do("pref Level2 1");
		game.Do("pref TotalCoins 50");
		// Each key command releases the key and runs one frame, so one Update sees GetKeyUp and
		// then the key is forgotten.
		game.Do("key F1");
		Assert.Empty(PlayerPrefs.saved);
		Assert.False(Application.quitAsked);
		game.Do("key Escape");
		Assert.True(Application.quitAsked);
	}

	[Theory]
	[InlineData(1, 1)]
	[InlineData(0, 0)]
	public void MainMenuPlayShowsTheDogPickerAndAsksAnAdOnlyWhenKeyAdIsSet(int keyAd, int ads)
	{
		// Set after Load, because Menu builds with 1 and AndroidCall's Awake stores Instance. This
		// value therefore governs only the click. With 0 the expected list is empty, which also
		// shows that loading Menu asked for no ad.
		AndroidCall.Instance.KeyAd = keyAd;
		game.Do("click mainmenu BtnController Play");
		Assert.False(Shown("mainmenu"));
		Assert.True(Shown("dogSelection"));
		AssertMenuView();
		Assert.Equal(Enumerable.Repeat("TableScreenAd(0)", ads), AndroidJavaClass.calls);
	}

	[Fact]
	public void LevelPickerOpensLevelOneAndEachOtherOnlyWhenSavedAsExactlyOne()
	{
		game.Do("pref Level5 1");
		// Saved as 2, Level7 must stay locked, because only exactly 1 opens a level.
		game.Do("pref Level7 2");
		// The scene shows every button; Start hides the unlocked ones and the frame's Update opens
		// those that may be played.
		game.Do("click dogSelection BtnController Play");
		for (int level = 1; level <= 12; level++)
		{
			Assert.Equal(level == 1 || level == 5, Shown("Level" + level));
			Assert.Equal(level != 1 && level != 5, Shown("Level" + level + "Locked"));
		}
		game.Do("pref Level12 1");
		// A pref command runs no frame, so this adds one: 0.02 / 0.02 rounds to 1, and that Update
		// opens Level12.
		game.Do("wait 0.02");
		Assert.True(Shown("Level12"));
	}

	[Fact]
	public void ChoosingALevelSavesItZeroBasedAndShowsLoading()
	{
		for (int level = 1; level <= 12; level++)
		{
			// Reloaded on each pass because a choice hides levelSelection. PlayerPrefs survive the
			// reload, so SelectLevel is just overwritten, e.g. LevelSelection3 saves 2.
			game.Load("Menu");
			game.Do("click dogSelection BtnController Play");
			game.Do("click levelSelection BtnController LevelSelection" + level);
			Assert.Equal(level - 1, PlayerPrefs.GetInt("SelectLevel"));
			Assert.Equal("GamePlay", LevelSelection_Script.loadedLevelName);
			Assert.True(Shown("loading"));
			Assert.False(Shown("levelSelection"));
		}
	}

	[Fact]
	public void LevelPickerBackShowsTheDogPickerFromTheMenuViewAndBackLoadsMenu()
	{
		game.Do("click dogSelection BtnController Play");
		game.Do("click levelSelection BtnController Back");
		Assert.True(Shown("dogSelection"));
		Assert.False(Shown("levelSelection"));
		AssertMenuView();
		// With no BtnController, this calls a Back method that takes no arguments and asks for
		// Menu. Do loads Menu within the same call, so mainmenu shows again.
		Assert.Contains("level asked: Menu", game.Do("click levelSelection Back"));
		Assert.True(Shown("mainmenu"));
		Assert.False(Shown("dogSelection"));
	}

	[Fact]
	public void DogPickerCyclesThreeDogsBothWaysAndShowsOnlyTheChosenOne()
	{
		string[] headings = { "罗根", "汤米", "麦克斯" }, speeds = { "匀速", "中速", "快速" }, prices = { "Free", "3000", "5000" };
		game.Do("pref TotalCoins 1234");
		game.Do("click mainmenu BtnController Play");
		PlayerSelection_Script dogs = game.objects["dogSelection"].GetComponent<PlayerSelection_Script>();
		// Each pair is a button and the dog index expected after it. Previous wraps from 0 to 2
		// and Next wraps from 2 to 0, so the walk goes 0, 2, 1, 2, 0.
		foreach ((string button, int dog) in new[] { ("Previous", 2), ("Previous", 1), ("Next", 2), ("Next", 0) })
		{
			game.Do("click dogSelection BtnController " + button);
			Assert.Equal(dog, PlayerSelection_Script.BIKEIndex);
			Assert.Equal("dog" + (dog + 1), dogs.animation_name);
			Assert.Equal(headings[dog], Text("headingText"));
			Assert.Equal(speeds[dog], Text("speed"));
			Assert.Equal("Price  :       " + prices[dog] + " ", Text("BIKEPriceDisplayText"));
			for (int mesh = 0; mesh < 3; mesh++)
			{
				Assert.Equal(mesh == dog, Shown("dog" + (mesh + 1)));
			}
		}
		Assert.Equal("1234$", Text("totalScore"));
	}

	[Fact]
	public void DogShopOpensSuccessWithTheCostOnlyWhenTheCoinsSuffice()
	{
		game.Do("click mainmenu BtnController Play");
		// Dog 0 is Free and the coins are 0 after DeleteAll, yet Buy opens neither popup.
		game.Do("click dogSelection BtnController Buy");
		Assert.False(Shown("buyPopUpSuccess") || Shown("buyPopUpFailed"));
		Assert.True(Shown("dogSelection"));

		game.Do("click dogSelection BtnController Next");
		game.Do("pref TotalCoins 2999");
		game.Do("click dogSelection BtnController Buy");
		Assert.True(Shown("buyPopUpFailed"));
		Assert.False(Shown("dogSelection"));
		game.Do("click dogSelection BtnController buyBack");
		Assert.False(Shown("buyPopUpFailed"));
		Assert.True(Shown("dogSelection"));

		// Exactly the price of 3000 succeeds where 2999 failed. BIKECost started at 0, so 3000
		// shows that the purchase set it.
		game.Do("pref TotalCoins 3000");
		game.Do("click dogSelection BtnController Buy");
		Assert.True(Shown("buyPopUpSuccess"));
		Assert.False(Shown("dogSelection"));
		Assert.Equal(3000, buyPopUP.BIKECost);
	}

	[Fact]
	public void DogPickerEscapeBackAndPlay()
	{
		game.Do("click mainmenu BtnController Play");
		game.Do("key Escape");
		Assert.Equal("Menu", LevelSelection_Script.loadedLevelName);
		Assert.True(Shown("loading"));
		Assert.False(Application.quitAsked);

		game.Do("click dogSelection BtnController Back");
		Assert.True(Shown("mainmenu"));
		Assert.True(Shown("MainCamera"));
		Assert.False(Shown("MyCamera"));
		Assert.False(Shown("dogSelection"));

		game.Do("click mainmenu BtnController Play");
		game.Do("click dogSelection BtnController Play");
		Assert.True(Shown("levelSelection"));
		Assert.False(Shown("dogSelection"));
		Assert.False(Shown("dog1"));
	}

	[Fact]
	public void RoundTimerCountsWholeSecondsAndEndsTheRoundAtItsLimit()
	{
		game.Load("GamePlay");
		// Load already ran one frame, and this runs 525 more, so timeSinceLevelLoad is 10.52 and
		// the text shows the whole seconds, 10.
		game.Do("wait 10.5");
		Assert.Equal("10", Text("time"));
		game.Do("wait 100");
		string limit = Text("time");
		Assert.Contains(limit, new[] { "60", "68", "75", "80", "90" });
		Assert.True(Shown("MissionOver"));
		Assert.False(Shown("joystick") || Shown("radar"));
		Assert.Equal(0, Time.timeScale);
		// With timeScale 0, Step sets deltaTime to 0, so level time stops and the text keeps the
		// limit.
		game.Do("wait 5");
		Assert.Equal(limit, Text("time"));
	}

	[Fact]
	public void RunnerTurnsToItsPointRunsThereAndStopsWithinTwoUnits()
	{
		game.Load("GamePlay");
		Transform runner = game.objects["runner"].transform, dpoint = game.objects["dpoint"].transform;
		// Writes the public static field through reflection. The wait 1 that follows runs 50
		// frames.
		game.Do("set runOmega.isRun true");
		game.Do("wait 1");
		Vector3 toPoint = dpoint.position - runner.position;
		Assert.True((runner.forward - toPoint * (1 / toPoint.magnitude)).magnitude < 0.1f);
		Assert.Equal("Run", runner.GetComponent<Animation>().playing);
		game.Do("wait 10");
		Assert.False(runOmega.isRun);
		Assert.Equal("Idled", runner.GetComponent<Animation>().playing);
		// The runner starts at the origin and dpoint stands at (10, 0, 30), about 31.6 units away.
		Assert.InRange((runner.position - dpoint.position).magnitude, 1.5f, 2);
	}

	[Fact]
	public void StagPatrolsBetweenItsTargetsAtTwoUnitsASecond()
	{
		game.Load("GamePlay");
		stagmove stag = game.objects["stag"].GetComponent<stagmove>();
		// The stag starts at (20, 0, 0), also 6 units from target1. At 2 units a second each leg
		// takes about 150 frames, or 3 seconds. The positions compare exactly because MoveTowards
		// lands on the target.
		foreach (string target in new[] { "target1", "target2", "target1" })
		{
			bool headingFor2 = stag.t2;
			int frames = 0;
			// The 1000-frame cap keeps a stag that never turns from hanging the run; it then fails
			// on position.
			for (; stag.t2 == headingFor2 && frames < 1000; frames++)
			{
				GameObject.Step(Game.Frame);
			}
			Assert.Equal(game.objects[target].transform.position, stag.transform.position);
			// The targets stand 6 units apart.
			Assert.InRange(frames * Game.Frame, 2.9f, 3.1f);
		}
	}

	[Fact]
	public void StartSaysWhatIsWrongWithACommandAndGoesOn()
	{
		Assert.Equal("? no object nope", game.Do("click nope Play"));
		// Fails because mainmenu's script has no public Nope that takes no string arguments.
		// Nothing runs, not even a frame.
		Assert.Equal("? no method Nope on mainmenu", game.Do("click mainmenu Nope"));
		Assert.StartsWith("shown:", game.Do("click mainmenu BtnController Play"));
		Assert.True(Shown("dogSelection"));
	}
}
