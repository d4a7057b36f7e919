/*
 * Checks the game's rules by starting the example scene with saved prefs and a seed through Play,
 * typing commands into it, then asserting on csGameManager, csData and the console output. Each
 * test begins with its own prefs file, so saved records, gems and initialize steps come only from
 * the prefs string it passes. The step-back leap, wrong taps, the gauge, saved records,
 * interstitials, summoning, the string table and the mode menu each get a test.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules, branches and error paths that the game rests on.
/// </summary>
public class RuleTests
{
	[Theory]
	[InlineData(0.05f, 3)]
	[InlineData(-0.15f, 1)]
	[InlineData(0.3f, 0)]
	public void StepBackJudgesTheLeapByItsDistanceFromTheGap(float off, int score)
	{
		csGameManager mng = Play.Start("MODE=2", 62);
		// The hold lasts the gap between the first two blocks plus the offset plus 0.02. By the
		// test data, 0.05 past scores 3, 0.15 short scores 1, and 0.3 past scores 0 and ends the
		// run.
		float gap = mng.modeStepBack.XBlockList[1] - mng.modeStepBack.XBlockList[0];
		Play.Run("press TapToStart", "hold " + (gap + off + 0.02f), "release");
		Assert.Equal(score, mng.Record);
		Assert.Equal(score == 0, mng.endingGo.activeSelf);
		// A leap that scores leaves one more gem than a failed one.
		Assert.Equal(score == 0 ? 7 : 8, csData.Inst.Gem);
	}

	[Theory]
	[InlineData(0, 1, "GICK")]
	[InlineData(0, 2, "FALL")]
	[InlineData(1, 1, "FALL")]
	[InlineData(3, 1, "FALL")]
	public void AWrongTapEndsTheRun(int mode, int seed, string state)
	{
		csGameManager mng = Play.Start("MODE=" + mode, seed);
		// Play.Tap with false gives the tap the next block doesn't ask for; the one-second wait
		// lets the run end.
		Play.Run("press TapToStart", Play.Tap(mng, false), "wait 1");
		Assert.Equal(0, mng.Record);
		Assert.True(mng.endingGo.activeSelf);
		Assert.Equal(state, mng.unitSc.GetComponent<Animator>().state);
	}

	[Fact]
	public void TheGaugeIsCappedAtThirtyAndEndsTheRunAtZero()
	{
		csGameManager mng = Play.Start();
		Play.Run("press TapToStart");
		// Adding 10 must still leave 30, so the gauge is at its cap.
		mng.Guage.CurTime += 10;
		Assert.Equal(30, mng.Guage.CurTime);
		// After 29.5 seconds the run is still going; two more seconds take the gauge past zero.
		Play.Run("wait 29.5");
		Assert.False(mng.endingGo.activeSelf);
		Play.Run("wait 2");
		Assert.Equal(0, mng.Guage.CurTime);
		Assert.Equal(csGameManager.UI_STATE.END, mng.uiState);
		Assert.Equal("SLEEP", mng.unitSc.GetComponent<Animator>().state);
	}

	[Theory]
	[InlineData("", 217, 0)]
	[InlineData("INITIALIZE=1 ", 217, 0)]
	[InlineData("INITIALIZE=2 ", 10, 5)]
	public void TheInitializeStepsRunOnceAndRefundUnlockedCats(string step, int gem, int cat)
	{
		// Two cats unlocked, cat 5 chosen. Without step 2 done, 10 gems become 217 and the chosen
		// cat resets to 0; with it, nothing changes. Either way INITIALIZE ends at 2.
		Play.Start(step + "GEM=10 IS_CHARA_UNLOCKED3=True IS_CHARA_UNLOCKED5=True LAST_CHAR=5");
		Assert.Equal(gem, csData.Inst.Gem);
		Assert.Equal(cat, csData.Inst.GetInt(csWords.LAST_CHAR));
		Assert.Equal(step == "", csData.Inst.GetBool(csWords.IS_CHARA_UNLOCKED + 0));
		Assert.Equal(2, csData.Inst.GetInt("INITIALIZE"));
	}

	[Theory]
	[InlineData(0, "RECORD", 0, 4)]
	[InlineData(1, "ZIGZAG_RECORD", 9, 9)]
	[InlineData(2, "STEPBACK_RECORD", 3, 4)]
	[InlineData(3, "MEMORY_RECORD", 4, 4)]
	public void TheRecordIsSavedOnlyWhenBeaten(int mode, string key, int saved, int best)
	{
		csGameManager mng = Play.Start("MODE=" + mode + " " + key + "=" + saved);
		// A record of 4 against the saved one: mode 1's saved 9 stays, with no new-record badge
		// and no leaderboard submit.
		mng.Record = 4;
		string said = Play.Said(mng.GameOver);
		Assert.Equal(best, csData.Inst.GetInt(key));
		Assert.Equal(best.ToString(), mng.bestLbl.text);
		Assert.Equal(saved < 4, mng.newGo.activeSelf);
		Assert.Equal(saved < 4, said.Contains("leaderboard: submit 4"));
	}

	[Fact]
	public void AnInterstitialShowsOnlyWithANetworkAndAtMostEvery180Seconds()
	{
		csGameManager mng = Play.Start();
		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		// Waiting 181 seconds first lets the first failed run show an ad, stamping adTime a few
		// seconds later.
		Play.Run("wait 181", "press TapToStart");
		Play.Run(Play.Tap(mng, false), "wait 2");
		float shown = csData.Inst.adTime;
		Assert.InRange(shown, 181, 185);
		foreach (NetworkReachability network in new[] { NetworkReachability.ReachableViaLocalAreaNetwork, NetworkReachability.NotReachable })
		{
			Application.internetReachability = network;
			// First a second run right away with a network, then one after 181 seconds with none:
			// neither may move adTime.
			Play.Run("key escape", network == NetworkReachability.NotReachable ? "wait 181" : "wait 0", "press TapToStart");
			Play.Run(Play.Tap(csGameManager.Inst, false), "wait 2");
			Assert.Equal(shown, csData.Inst.adTime);
			Assert.Equal(csGameManager.UI_STATE.END, csGameManager.Inst.uiState);
		}
	}

	[Fact]
	public void SummonIsRefusedUnderAHundredGems()
	{
		// INITIALIZE=2 skips the refund, so the 99 gems stay as given.
		csGameManager mng = Play.Start("GEM=99 INITIALIZE=2 RATE=True");
		Play.Run("press TapToStart", Play.Tap(mng, false), "wait 2", "press SummonBtn");
		Assert.Equal(csGameManager.UI_STATE.END, mng.uiState);
		Assert.Equal(99, csData.Inst.GetInt(csWords.GEM));
		Assert.Equal("99/100 to Gacha", mng.prizeToGoLbl.text);
	}

	[Fact]
	public void TheStringTableSkipsUnknownAndRepeatedNames()
	{
		Player.Reset();
		// Four warnings are expected: an unknown tag, a second ENGLISH, an unknown language and a
		// repeated BUY. The first entry wins.
		Resources.Register("Text/StringDictionary", new TextAsset("<DICTIONARY><!-- c --><NOPE><ENGLISH>x</ENGLISH></NOPE>"
			+ "<BUY><ENGLISH>Buy</ENGLISH><ENGLISH>Again</ENGLISH><KLINGON>y</KLINGON></BUY><BUY><ENGLISH>Twice</ENGLISH></BUY></DICTIONARY>"));
		try
		{
			Linguist linguist = null;
			string said = Play.Said(() => linguist = new GameObject("Linguist").AddComponent<Linguist>());
			Assert.Equal(4, said.Split("warning:").Length - 1);
			Assert.Equal("Buy", linguist.GetString(StringUID.BUY));
			Assert.Throws<KeyNotFoundException>(() => linguist.GetString(StringUID.BUY, LanguageUID.KOREAN));
			Assert.Throws<KeyNotFoundException>(() => linguist.GetString(StringUID.RUN));
		}
		finally
		{
			// The registration outlives the test, so the real dictionary is put back.
			Resources.Register("Text/StringDictionary", new TextAsset(System.IO.File.ReadAllText(System.AppContext.BaseDirectory + "Resources/Text/StringDictionary.xml")));
		}
	}

	[Theory]
	[InlineData(0, "1234")]
	[InlineData(1, "0234")]
	[InlineData(2, "0134")]
	[InlineData(3, "0124")]
	[InlineData(4, "0123")]
	public void TheModeMenuListsTheOtherFourModes(int mode, string names)
	{
		string[] modes = { "Jump", "Zigzag", "Step back", "Memory", "Circle" };
		csGameManager mng = Play.Start("MODE=" + mode);
		Play.Run("press ModeBtn");
		// names lists, as digits, the four modes other than the current one; subtracting '0' turns
		// each digit into an index into modes.
		for (int i = 0; i < 4; i++)
		{
			Assert.Equal(names[i].ToString(), mng.modeLbls[i].name);
			Assert.Equal(modes[names[i] - '0'], mng.modeLbls[i].text);
		}
	}
}
