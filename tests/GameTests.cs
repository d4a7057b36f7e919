/*
 * Plays the game through the test host and checks the outcome. Play.Start takes saved data as
 * KEY=value pairs, a number and a language, and returns the scene's csGameManager. Play.Run feeds
 * text commands (press, tap, hold, release, swipe, wait, key), and Play.Tap gives the tap for the
 * correct or the wrong side of the next step. Play.Said returns what the commands printed, such as
 * sounds, opened links and toasts. The assertions read the manager's fields, the saved data in
 * csData.Inst and objects found in the scene.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// One test for each thing the game does, played through the example's scene as its commands play it.
/// </summary>
public class GameTests
{
	[Fact]
	public void StartReadsSavedDataAndLaysOutTheScene()
	{
		// LAST_CHAR=3 picks cat3, and the holder and its panel's clip offset move by opposite
		// amounts (-300 and 300); with Korean chosen, the labels come out in Korean.
		csGameManager mng = Play.Start("LAST_CHAR=3 INITIALIZE=2 IS_CHARA_UNLOCKED0=True GEM=12", 1, SystemLanguage.Korean);
		Assert.Equal("cat3", mng.unitSc.name);
		Assert.Equal(-300, mng.charaHolder.localPosition.x);
		Assert.Equal(300, mng.charaHolder.GetComponent<UIPanel>().clipOffset.x);
		Assert.Equal("12", mng.gemLbl.text);
		Assert.Equal("구매\r\n", mng.payLbl.text);
		Assert.Equal("현재 : 점프", GameObject.Find("CurrentModeLbl").GetComponent<UILabel>().text);
		Assert.Equal(5, mng.HeightList.size);
		Play.Run("press TapToStart");
		// Starting a run gives the Tail object a trail child named after the chosen cat: trail3
		// for LAST_CHAR=3.
		Assert.NotNull(GameObject.FindWithTag("Tail").transform.FindChild("trail3"));

		// With no saved data, the game writes its own defaults: some CRYPTO entry, INITIALIZE 2,
		// cat 0 unlocked and 7 gems.
		mng = Play.Start();
		Assert.NotEqual("", csData.Inst.GetString(csWords.CRYPTO));
		Assert.Equal(2, csData.Inst.GetInt("INITIALIZE"));
		Assert.True(csData.Inst.GetBool(csWords.IS_CHARA_UNLOCKED + 0));
		Assert.Equal("7", mng.gemLbl.text);
		Assert.Equal("Jump", GameObject.Find("LeftHandTutorLabel").GetComponent<UILabel>().text);
	}

	[Fact]
	public void JumpModeScoresCorrectTapsAndDiesOnAWrongOne()
	{
		csGameManager mng = Play.Start();
		Play.Run("press TapToStart");
		for (int i = 0; i < 3; i++)
			Play.Run(Play.Tap(mng, true));
		Assert.Equal(3, mng.Record);
		Assert.Equal(8, mng.Row);
		// Precision 1 rounds both sides to one decimal, so 27 - 1.6 + 0.6 = 26.0 has to match the
		// gauge time only to that place.
		Assert.Equal(27 - 1.6f + 0.6f, mng.Guage.CurTime, 1);
		// Comparing ToString text, which has two decimals, hides float error below that; three
		// steps of 0.3 put the cat at x 0.9.
		Assert.Equal(new Vector3(0.9f, mng.HeightList[0] * 0.3f, 0).ToString(), mng.unitSc.CatTf.position.ToString());
		Play.Run(Play.Tap(mng, false), "wait 2");
		Assert.Equal(csGameManager.UI_STATE.END, mng.uiState);
	}

	[Fact]
	public void ZigzagModeClimbsTowardTheTappedSide()
	{
		csGameManager mng = Play.Start("MODE=1");
		Play.Run("press TapToStart");
		Play.Run(Play.Tap(mng, true));
		Play.Run(Play.Tap(mng, true));
		Assert.Equal(2, mng.Record);
		Assert.Equal(mng.nextVec, mng.unitSc.CatTf.position);
		// Two steps of 0.3 raise y to 0.6; the sideways 0.6 falls on x or z by side, so only their
		// sum is checked.
		Assert.Equal(0.6f, mng.nextVec.y, 4);
		Assert.Equal(0.6f, mng.nextVec.x + mng.nextVec.z, 4);
		Play.Run(Play.Tap(mng, false), "wait 1");
		// A wrong tap drops the cat below y 0, and within a second the ending is shown.
		Assert.True(mng.unitSc.CatTf.position.y < 0);
		Assert.True(mng.endingGo.activeSelf);
	}

	[Fact]
	public void StepBackLeapsTheDistanceWalkedAndLaysTheNextTarget()
	{
		csGameManager mng = Play.Start("MODE=2", 62);
		// The array is copied because play changes it in place: on landing, its first entry
		// becomes the old second one.
		float[] x = (float[])mng.modeStepBack.XBlockList.Clone();
		// The hold lasts the gap between the first two targets plus 0.02, one frame of
		// Player.deltaTime.
		Play.Run("press TapToStart", "hold " + (x[1] - x[0] + 0.02f), "release");
		Assert.Equal(3, mng.Record);
		Assert.Equal("3", csObjectPool.Inst.GetHUD().GetComponent<UILabel>().text);
		Assert.Equal(x[1], mng.unitSc.CatTf.position.x, 4);
		Assert.Equal(x[1], mng.modeStepBack.XBlockList[0]);
		// The next target is laid 0.6 to 1.5 past the landing point, and BlockList[2] is expected
		// 0.6 behind that point.
		Assert.InRange(mng.modeStepBack.XBlockList[1] - x[1], 0.6f, 1.5f);
		Assert.Equal(new Vector3(x[1] - 0.6f, 0, 0).ToString(), mng.BlockList[2].transform.position.ToString());
		Assert.False(mng.endingGo.activeSelf);
	}

	[Fact]
	public void MemoryModeHidesThePathAndShowsItAtMemoryBlocks()
	{
		csGameManager mng = Play.Start("MODE=3");
		Play.Run("press TapToStart");
		string shown = "";
		// After each tap the blocks must be all shown or all hidden; the steps where all are shown
		// are appended, so "4 8 12 17 " names exactly those taps.
		for (int step = 1; step <= 17; step++)
		{
			Play.Run(Play.Tap(mng, true));
			if (Enumerable.Range(0, mng.BlockList.size).All(i => mng.BlockList[i].activeSelf))
				shown += step + " ";
			else
				Assert.True(Enumerable.Range(0, mng.BlockList.size).All(i => !mng.BlockList[i].activeSelf));
		}
		// The memory block starts the next section's rows, so the spacing grows after the third.
		Assert.Equal("4 8 12 17 ", shown);
		Assert.Equal(17, mng.Record);
		Assert.Equal(0, mng.unitSc.CatTf.position.y);
	}

	[Fact]
	public void CircleModeLaysARingOfThirtyTwoBlocks()
	{
		csGameManager mng = Play.Start("MODE=4");
		Play.Run("wait 0.3");
		Vector3[] blocks = Object.FindObjectsOfType<csBlock>().Select(b => b.transform.position).ToArray();
		// 32 distinct positions, counted as two-decimal text, each with x*x + z*z = 1 to three
		// decimals: a ring of radius 1 in the x-z plane.
		Assert.Equal(32, blocks.Select(p => p.ToString()).Distinct().Count());
		Assert.All(blocks, p => Assert.Equal(1, p.x * p.x + p.z * p.z, 3));
		// 0.7071068 is sqrt(2)/2, so the cat stands on the ring halfway between the x and z axes.
		Assert.Equal(new Vector3(0.7071068f, 0, 0.7071068f), mng.unitSc.CatTf.position);
		Assert.Equal("Tap the screen when cat touch the stair and pop it", GameObject.Find("LeftHandTutorLabel").GetComponent<UILabel>().text);
		Assert.Null(GameObject.Find("RightHandTutorLabel"));
		// Thirty seconds after a left tap the game is still IDLE and no ending is shown.
		Play.Run("press TapToStart", "tap left", "wait 30");
		Assert.Equal(csGameManager.GAME_STATE.IDLE, mng.gState);
		Assert.False(mng.endingGo.activeSelf);
	}

	[Fact]
	public void GameOverShowsTheRecordsThenRetryReloads()
	{
		csGameManager mng = Play.Start("RECORD=5 RATE=True INITIALIZE=2 GEM=57");
		Play.Run("press TapToStart", Play.Tap(mng, true));
		Play.Run(Play.Tap(mng, false));
		Assert.Equal("1", mng.curLbl.text);
		Assert.Equal("5", mng.bestLbl.text);
		// A score of 1 does not beat the saved 5, so the new-record badge stays hidden; GEM=57
		// shows in the gacha label.
		Assert.False(mng.newGo.activeSelf);
		Assert.Equal("57/100 to Gacha", mng.prizeToGoLbl.text);
		Play.Run("wait 2");
		Assert.Equal(csGameManager.UI_STATE.END, mng.uiState);
		Assert.Equal(0, mng.endingGo.transform.localPosition.y);
		// Escape from END reloads: a new csGameManager is in WAIT, and the saved best is still 5.
		Play.Run("key escape");
		Assert.NotSame(mng, csGameManager.Inst);
		Assert.Equal(csGameManager.UI_STATE.WAIT, csGameManager.Inst.uiState);
		Assert.Equal(5, csData.Inst.GetInt(csWords.RECORD));
	}

	[Fact]
	public void AGemOnThePathIsCollected()
	{
		csGameManager mng = Play.Start("", 62);
		GameObject gem = mng.GemList[0];
		float y = gem.transform.position.y;
		string said = Play.Said("press TapToStart", Play.Tap(mng, true), "wait 0.5");
		Assert.Contains("sound: gem", said);
		// The default 7 gems plus this one make 8, both saved and shown.
		Assert.Equal(8, csData.Inst.Gem);
		Assert.Equal("8", mng.gemLbl.text);
		Assert.False(gem.activeSelf);
		Assert.Equal(y + 0.3f, gem.transform.position.y, 4);
	}

	[Fact]
	public void SummonTakesAHundredGemsAndUnlocksACat()
	{
		csGameManager mng = Play.Start("GEM=250 INITIALIZE=2 RATE=True");
		// Summoning takes 100 of the 250 gems, leaving 150.
		Play.Run("press TapToStart", Play.Tap(mng, false), "wait 2", "press SummonBtn");
		Assert.Equal(150, csData.Inst.GetInt(csWords.GEM));
		Assert.Equal(csGameManager.UI_STATE.SUMMON, mng.uiState);
		GameObject summoned = GameObject.FindWithTag("Summon");
		// Substring(3) drops the three letters of "cat" from the name, leaving the id that must
		// now be unlocked.
		int id = int.Parse(summoned.name.Substring(3));
		Assert.True(csData.Inst.GetBool(csWords.IS_CHARA_UNLOCKED + id));
		Play.Run("key escape");
		Assert.Equal(csGameManager.UI_STATE.END, mng.uiState);
		Assert.False(summoned.activeSelf);
		Play.Run("press SummonGo");
		Assert.Equal("cat" + id, csGameManager.Inst.unitSc.name);
	}

	[Fact]
	public void ASwipedCatIsSelectedOnlyWhenUnlocked()
	{
		csGameManager mng = Play.Start("IS_CHARA_UNLOCKED3=True");
		// Cat 5 is locked: the select button moves to x -2000, and cat 5 grows to scale 720.
		Play.Run("swipe 5");
		Assert.Equal(-2000, mng.selectGo.transform.localPosition.x);
		Assert.Equal(720, mng.charaHolder.FindChild("5").FindChild("cu_cat").localScale.x);
		// Swiping to the unlocked cat 3 shrinks cat 5 back to 540 and brings the select button
		// back to x 0.
		Play.Run("swipe 3");
		Assert.Equal(540, mng.charaHolder.FindChild("5").FindChild("cu_cat").localScale.x);
		Assert.Equal(0, mng.selectGo.transform.localPosition.x);
		Play.Run("press Go");
		Assert.Equal(3, csData.Inst.GetInt(csWords.LAST_CHAR));
		Assert.Equal("cat3", csGameManager.Inst.unitSc.name);
	}

	[Fact]
	public void ASelectedModeIsSavedAndLoaded()
	{
		Play.Start();
		// ModeSelect 1 is saved as MODE 2, which loads as STEP_BACK.
		Play.Run("press ModeBtn", "press ModeSelect 1");
		Assert.Equal(2, csData.Inst.GetInt(csWords.MODE));
		Assert.Equal(csGameManager.MODE.STEP_BACK, csGameManager.Inst.mode);
	}

	[Fact]
	public void TheBackKeyMovesBetweenMenus()
	{
		csGameManager mng = Play.Start();
		Play.Run("key escape");
		Assert.Equal(csGameManager.UI_STATE.QUIT, mng.uiState);
		Assert.True(mng.warnGo.activeSelf);
		// Ticking never-show-again saves it; BackBtn, then escape, close the warning.
		Play.Run("press OnNeverShowAgain true", "press BackBtn", "key escape");
		Assert.True(csData.Inst.GetBool(csWords.NEVER_SHOW_AGAIN));
		Assert.False(mng.warnGo.activeSelf);
		// Each menu leaves WAIT, and escape returns to WAIT with the centre panel at y 0.
		foreach (string menu in new[] { "SettingBtn", "ShopBtn", "ModeBtn", "BackBtn" })
		{
			Play.Run("press " + menu);
			Assert.NotEqual(csGameManager.UI_STATE.WAIT, mng.uiState);
			Play.Run("key escape");
			Assert.Equal(csGameManager.UI_STATE.WAIT, mng.uiState);
			Assert.Equal(0, mng.centerGo.transform.localPosition.y);
		}
		Assert.False(Commands.Run("press Quit"));
	}

	[Fact]
	public void MutedSoundsAreSavedAndReadBack()
	{
		Play.Start();
		// Each press saves its mute setting as true; with both muted, opening the shop prints no
		// sound.
		Play.Run("press SFXBtn", "press MusicBtn");
		Assert.True(csData.Inst.GetBool(csWords.SFX));
		Assert.True(csData.Inst.GetBool(csWords.MUSIC));
		Assert.DoesNotContain("sound:", Play.Said("press ShopBtn"));
		Play.Start("SFX=True MUSIC=True");
		Assert.True(csData.Inst.isSFXMute && csData.Inst.isMscMute);
		Assert.DoesNotContain("sound:", Play.Said("press ShopBtn"));
	}

	[Fact]
	public void WithoutBillingThereIsNoPriceAndBuyingFails()
	{
		csGameManager mng = Play.Start();
		// With no billing, the buy label carries no price and buying plays the error sound.
		Assert.Equal("Buy\r\n", mng.payLbl.text);
		Assert.Contains("sound: error", Play.Said("press ShopBtn", "press BuyCat"));
	}

	[Fact]
	public void RatingOpensTheStoreAndEndsTheReviewPrompt()
	{
		csGameManager mng = Play.Start();
		// Rating saves RATE, so after a lost run the review prompt is hidden and the summon button
		// shows.
		Assert.Contains("open: market://details?id=" + Scene.PKGName, Play.Said("press RateBtn"));
		Assert.True(csData.Inst.GetBool(csWords.RATE));
		Play.Run("press TapToStart", Play.Tap(mng, false));
		Assert.False(mng.reviewGo.activeSelf);
		Assert.True(mng.summonGo.activeSelf);
	}

	[Fact]
	public void TheLeaderboardIsAskedFor()
	{
		Play.Start();
		Assert.Contains("leaderboard: show", Play.Said("press ShowLeaderboard"));
	}

	[Theory]
	[InlineData(SystemLanguage.English, "toast: No ad is ready.")]
	[InlineData(SystemLanguage.Korean, "toast: 준비된 광고가 없습니다.")]
	public void WithNoAdReadyAToastSaysSo(SystemLanguage language, string toast)
	{
		Play.Start("", 1, language);
		Assert.Contains(toast, Play.Said("press ShowAd"));
	}

	[Fact]
	public void TheMakerLinksOpenTheirPages()
	{
		Play.Start();
		string said = Play.Said("press Homepage", "press TwitterBtn", "press FacebookBtn", "press InstaBtn");
		// Each of the four links prints one output line starting "open: http".
		Assert.Equal(4, said.Split('\n').Count(l => l.StartsWith("open: http")));
	}

	[Fact]
	public void TheStringTableServesEveryStringInBothLanguages()
	{
		Play.Start();
		foreach (StringUID id in System.Enum.GetValues(typeof(StringUID)))
			foreach (LanguageUID language in System.Enum.GetValues(typeof(LanguageUID)))
				Assert.NotEmpty(Linguist.Inst.GetString(id, language));
		Assert.Equal("점프", Linguist.Inst.GetString(StringUID.JUMP, LanguageUID.KOREAN));
	}

	[Fact]
	public void AnotherPackageNameIsFlagged()
	{
		Play.Start();
		Assert.True(csGajja.isGajja);
		Assert.Equal(0, csGajja.currentCode);
	}

	[Fact]
	public void EffectsCleanUp()
	{
		csGameManager mng = Play.Start();
		Play.Run("press TapToStart");
		Color color = mng.Guage.timeBarSpr.color;
		// The first tap is fed as a raw touch at x 0 or x Screen.width, and one frame is run, so
		// the bar is caught cyan before it returns to the noted colour.
		Input.touches.Add(new Touch { phase = TouchPhase.Began, position = new Vector2(Play.Tap(mng, true) == "tap left" ? 0 : Screen.width, 0) });
		Player.Frame();
		Assert.Equal(Color.cyan, mng.Guage.timeBarSpr.color);
		// The first block found is kept so a later check can see it hidden after eight more taps
		// and a second's wait.
		GameObject first = Object.FindObjectsOfType<csBlock>()[0].gameObject;
		for (int i = 0; i < 8; i++)
			Play.Run(Play.Tap(mng, true));
		Assert.Equal(color, mng.Guage.timeBarSpr.color);
		Play.Run("wait 1");
		Assert.False(first.activeSelf);
		Transform particle = csObjectPool.Inst.GetParticle(0);
		Play.Run("wait 1.6");
		Assert.False(particle.gameObject.activeSelf);
	}
}
