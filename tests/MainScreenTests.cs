/*
 * Drives the MinionTalking scenes end to end: each test loads a scene with Load, sends host
 * commands through Run (click, tap, swipe, wait, mic, gui, load), then reads the outcome back
 * through Find, the Minion's Animator state, UI texts and active flags, saved PlayerPrefs, and the
 * lines printed into Log, which Printed and Count search. Waits advance game time, so the seconds
 * between commands decide which state an assertion lands in. Host, PlayerPrefs, Time, Screen and
 * Advertisement keep static state, which is why values are set before Load and
 * Advertisement.nextResult is put back in a finally block. Most tests end by checking Host.Errors
 * is 0, which any Debug.LogError raises.
 */
using System.Linq;
using MinionTalking;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The main screen, the mini-game menu and the Test scene's scripts,
/// driven through the host's commands; then the rules they rest on. Coins start at
/// COINS_DEFAULT (0): a test that needs more sets them with PlayerPrefs.SetInt before loading,
/// as coins saved by an earlier run would be.
/// </summary>
public class MainScreenTests : GameTest
{
	/// <summary>
	/// Path prefixes joined to child names with "/": Shop is the shop canvas's content and Page the
	/// item page a shop cell opens, so Shop + "Types/1" names the second tab.
	/// </summary>
	const string Shop = "CanvasShop/Content/", Page = "CanvasShop/Inventor/";

	/// <summary>
	/// The Minion's Animator state name, compared with the AnimManager.STR_ constants or, where one
	/// of several states may be chosen, by prefix.
	/// </summary>
	string State { get { return Find ("Minion").GetComponent<Animator> ().state; } }

	static string TextOf (string path) { return Find (path).GetComponent<Text> ().text; }

	static bool Active (string path) { return Find (path).activeInHierarchy; }

	/// <summary>
	/// Read straight from PlayerPrefs, so it shows what the game stored rather than what a label
	/// displays; an absent key gives 0.
	/// </summary>
	static int SavedCoins { get { return PlayerPrefs.GetInt (Constrains.PLAYERPREFS_COINS); } }

	/// <summary>
	/// The AutoRecord script sits on the object named MicControl; its currentState and replaySource
	/// are read directly.
	/// </summary>
	static AutoRecord AutoRecord { get { return Find ("MicControl").GetComponent<AutoRecord> (); } }

	/// <summary>
	/// Counts log lines that contain the text, so a repeated event is told apart from a single one;
	/// two matches within one line count once.
	/// </summary>
	int Count (string text) { return Log.Count (l => l.Contains (text)); }

	/// <summary>Opens the shop, a tab, and the page of one of its cells.</summary>
	void OpenItem (int tab, int cell)
	{
		// The pauses after opening the shop and choosing a tab let the panels fill before the next
		// click; OpenItem (1, 0), for example, clicks Types/1, the hats tab, then Items/0, its
		// first cell, which the shop test shows is the Cap at 50 coins.
		Run ("click Shop", "wait 0.2", "click " + Shop + "Types/" + tab, "wait 0.2", "click " + Shop + "Items/" + cell, "wait 0.1");
	}

	[Fact]
	public void StartScreen_OpensPanels_PlayCloses_FacebookOpensPage ()
	{
		Load (Scenes.MainGamePlay);
		// None of the three panels closes another: all are checked after the last click.
		Run ("click CanvasGameStart/MiniGames", "click CanvasGameStart/Store", "click CanvasGameStart/Inventory");
		Assert.True (Active ("CanvasGameStart/MiniGamesPanel") && Active ("CanvasGameStart/StorePanel") && Active ("CanvasGameStart/InventoryPanel"));
		Run ("click CanvasGameStart/Facebook");
		Assert.True (Printed ("[url] https://www.facebook.com/"));
		Run ("click CanvasGameStart/Play");
		// Play hides the whole start canvas, not only its panels.
		Assert.False (Active ("CanvasGameStart"));
		Assert.Equal (0, Host.Errors);
	}

	[Fact]
	public void TapMinion_BodyLaughs_HeadIsHit_ThirdHitWhileHitsPlayFalls ()
	{
		Load (Scenes.MainGamePlay);
		// Tapping the body rather than the head laughs, and the sound line shows the audio started
		// with the state.
		Run ("tap Body");
		Assert.Equal (AnimManager.STR_Laught, State);
		Assert.True (Printed ("[sound] MinionSound: laugh"));
		Run ("wait 1.1", "tap Head");
		Assert.Equal (AnimManager.STR_Hit, State);
		Assert.True (Printed ("[sound] MinionSound: hit"));
		// The first hit is playing: the hits counted from now on are the first, second and third.
		Run ("tap Head", "tap Head");
		Assert.Equal (AnimManager.STR_Hit, State);
		Run ("tap Head");
		Assert.Equal (AnimManager.STR_Fall, State);
		Assert.True (Printed ("[sound] MinionSound: fall"));
		Assert.Equal (0, Host.Errors);
	}

	[Fact]
	public void Swipe_SidewaysOnHeadSwipesLeftOrRight_UpOrDownLaughs ()
	{
		Load (Scenes.MainGamePlay);
		Run ("swipe Head 10 0");
		Assert.Equal (AnimManager.STR_VuotPhai, State);
		Run ("swipe Head -10 0");
		Assert.Equal (AnimManager.STR_VuotTrai, State);
		Run ("swipe Head 0 10");
		Assert.Equal (AnimManager.STR_Laught, State);
		// Without this wait the state would still be Laught from the upward swipe and the check
		// would prove nothing; after 1.1 s the laugh is over, as the tap test also relies on, so
		// Laught here comes from the downward swipe.
		Run ("wait 1.1", "swipe Head 0 -10");
		Assert.Equal (AnimManager.STR_Laught, State);
		Assert.Equal (0, Host.Errors);
	}

	[Fact]
	public void Eat_PlaysOneOfThreeEatingStates_IgnoredWhileRecording ()
	{
		Load (Scenes.MainGamePlay);
		Run ("click Eat");
		// Any of the three eating states passes, so the check holds whichever one is chosen.
		Assert.Contains (State, new[] { AnimManager.STR_EatIceCream, AnimManager.STR_EatBanana, AnimManager.STR_EatApple });
		Assert.True (Printed ("[sound] MinionSound: eat"));
		// After 1.6 s the meal is over, so the Eat clicked while recording leaves the state at
		// Idle and the eat sound is still counted once.
		Run ("wait 1.6", "click Record", "click Eat");
		Assert.Equal (AnimManager.STR_Idle, State);
		Assert.Equal (1, Count ("[sound] MinionSound: eat"));
		Run ("click Record");
		Assert.Equal (0, Host.Errors);
	}

	[Fact]
	public void Gift_TakesTheBox_TappingTheHeldBoxOpensItOnce ()
	{
		Load (Scenes.MainGamePlay);
		// Before Gift is clicked the box is not held, so tapping it changes nothing.
		Run ("tap GiftBox");
		Assert.Equal (AnimManager.STR_Idle, State);
		Run ("click Gift");
		Assert.Equal (AnimManager.STR_TakeGift, State);
		Assert.True (Printed ("[sound] MinionSound: takeBox"));
		Run ("wait 1.1");
		Assert.Equal (AnimManager.STR_IdleGift, State);
		Run ("tap GiftBox");
		// Checked by prefix: the opening state's name only has to begin with OpenGift.
		Assert.StartsWith ("OpenGift", State);
		// A second tap while the box opens starts no second opening: one gift sound after 1.5 s,
		// then EndTakeGift.
		Run ("tap GiftBox", "wait 1.5");
		Assert.Equal (1, Count ("[sound] MinionSound: gift"));
		Assert.Equal (AnimManager.STR_EndTakeGift, State);
		Run ("wait 1.1");
		Assert.Equal (AnimManager.STR_Idle, State);
		Assert.Equal (0, Host.Errors);
	}

	[Fact]
	public void Sing_TakesMicrophone_SingsForTheSongsLength_ThenEnds ()
	{
		Load (Scenes.MainGamePlay);
		Run ("click Sing");
		Assert.Equal (AnimManager.STR_StartSing, State);
		Run ("wait 1.1");
		Assert.Equal (AnimManager.STR_Singing, State);
		Assert.True (Printed ("[sound] MinionSound: song"));
		// The song is five seconds long.
		Run ("wait 4.7");
		Assert.Equal (AnimManager.STR_Singing, State);
		Run ("wait 0.5");
		Assert.Equal (AnimManager.STR_EndSing, State);
		Run ("wait 1.1");
		Assert.Equal (AnimManager.STR_Idle, State);
		Assert.Equal (0, Host.Errors);
	}

	[Fact]
	public void ListenAndRepeat_LoudStartsQuietEnds_TakeReplayedWithLipsync_ThenListensAgain ()
	{
		Load (Scenes.MainGamePlay);
		// A level of 0.3 counts as loud: after 3 s the Minion listens and AutoRecord records.
		Run ("mic 0.3", "wait 3");
		Assert.Equal (AnimManager.STR_Listening, State);
		Assert.Equal (RecordState.Recording, AutoRecord.currentState);
		// Three quiet seconds end the take, which is replayed while the Minion lip-syncs.
		Run ("mic 0", "wait 3");
		Assert.Equal (AnimManager.STR_Lipsync, State);
		Assert.True (Printed ("[sound] Replay"));
		// Six more seconds finish the replay; a second listening line shows the microphone was
		// started again for the next take.
		Run ("wait 6");
		Assert.Equal (AnimManager.STR_Idle, State);
		Assert.Equal (RecordState.Waiting, AutoRecord.currentState);
		Assert.Equal (2, Count ("[mic] listening"));
		// A take over the end of the looping clip, where it wraps to the start, is replayed too.
		Run ("wait 194.9", "mic 0.3", "wait 2", "mic 0", "wait 3");
		Assert.Equal (AnimManager.STR_Lipsync, State);
		Assert.Equal (0, Host.Errors);
	}

	[Fact]
	public void RecordVideo_RedWithRecordingText_ThenWhite_LastVideoPlays ()
	{
		Load (Scenes.MainGamePlay);
		// PlayLastVideo clicked before anything was recorded must not play, as checked once
		// recording has started.
		Run ("click PlayLastVideo", "click Record", "wait 0.7");
		Assert.False (Printed ("[Everyplay] playing"));
		Assert.Equal (Color.red, Find ("Record").GetComponent<Image> ().color);
		Assert.True (Printed ("[Everyplay] recording started") && Printed ("[banner] hidden"));
		Assert.StartsWith ("Recording..", TextOf ("TextRecording"));
		Run ("click Record");
		Assert.Equal (Color.white, Find ("Record").GetComponent<Image> ().color);
		Assert.Equal ("", TextOf ("TextRecording"));
		// Top is shown once when the scene loads and again when recording stops, after the banner
		// was hidden for it.
		Assert.Equal (2, Count ("[banner] shown at Top"));
		Run ("click PlayLastVideo");
		Assert.True (Printed ("[Everyplay] playing the last recording"));
		Assert.Equal (0, Host.Errors);
	}

	[Fact]
	public void Shop_ListsItems_BuysAndEquips_LookKeptAfterClosing ()
	{
		PlayerPrefs.SetInt (Constrains.PLAYERPREFS_COINS, 100);
		Load (Scenes.MainGamePlay);
		Run ("click Shop", "wait 0.2");
		// While the shop is open the side menus and the microphone object are hidden.
		Assert.False (Active ("LeftMenu") || Active ("RightMenu") || Active ("MicControl"));
		Assert.Equal ("100", TextOf (Shop + "Coins"));
		Assert.Equal (new[] { "My Items", "Hats", "Clothes", "Backgrounds" }, Enumerable.Range (0, 4).Select (i => TextOf (Shop + "Types/" + i + "/Name")));
		// The selected tab is the yellow one; My Items is selected first and lists nothing while
		// nothing is owned.
		Assert.Equal (Color.yellow, Find (Shop + "Types/0").GetComponent<Image> ().color);
		Assert.Empty (Find (Shop + "Items").GetComponentsInChildren<ItemData> ());
		// A cell clicked in the frame after it was made has started, as in Unity.
		Run ("click " + Shop + "Types/1");
		Assert.Equal ("50", TextOf (Shop + "Items/0/Cost"));
		Run ("click " + Shop + "Items/0");
		Assert.Equal ("Cap", TextOf (Page + "ItemCost/Name"));
		Assert.Equal ("50", TextOf (Page + "ItemCost/Price"));
		// Position reads index / count: the Cap is the first of two hats, and it is put on the
		// Minion as a preview.
		Assert.Equal ("1 / 2", TextOf (Page + "Position"));
		Assert.True (Active ("Minion/Hats/Cap"));
		Run ("click Next");
		Assert.Equal ("0", TextOf (Page + "Buy/Price"));
		Run ("click Prev");
		// A tab tapped while another still fills shows its own items alone.
		Run ("click " + Page + "Close", "click " + Shop + "Types/1", "click " + Shop + "Types/0", "wait 0.2");
		Assert.Empty (Find (Shop + "Items").GetComponentsInChildren<ItemData> ());
		Run ("click " + Shop + "Types/1", "wait 0.2", "click " + Shop + "Items/0");
		// 100 − 50 gives 50, shown on the page and saved at once, without closing the shop.
		Run ("click Buy");
		Assert.Equal ("50", TextOf (Page + "Coins"));
		Assert.Equal (50, SavedCoins);
		// Back in the shop, the tab shown again fills its cells anew.
		Run ("click Equip", "click " + Page + "Close", "click " + Shop + "Types/1", "wait 0.2");
		// The owned Cap's cell hides its cost, and the second hat's price of 0 is shown as Free.
		Assert.True (Active (Shop + "Items/0") && !Active (Shop + "Items/0/Cost"));
		Assert.Equal ("Free", TextOf (Shop + "Items/1/Cost"));
		// Closing the shop reloads MainGamePlay, and the equipped Cap is still worn after the
		// reload.
		Run ("click " + Shop + "Close", "wait 0.1");
		Assert.True (Printed ("[scene] MainGamePlay loaded") && Active ("RightMenu"));
		Assert.True (Active ("Minion/Hats/Cap"));
		Assert.Equal (0, Host.Errors);
	}

	[Fact]
	public void FreeCoins_WatchedAdAdds100_UnwatchedAddsNone ()
	{
		Load (Scenes.MainGamePlay);
		// Too few coins for the cap: buying opens the free-coins canvas and buys nothing.
		OpenItem (1, 0);
		// With 0 coins the 50-coin Cap cannot be bought: the free-coins canvas opens and Buy stays
		// shown.
		Run ("click Buy", "wait 0.1");
		Assert.True (Active ("CanvasGetCoinsFree") && Active (Page + "Buy"));
		// A finished ad adds 100 to 0.
		Run ("click WatchAd");
		Assert.Equal (100, SavedCoins);
		Assert.Equal ("100", TextOf ("CanvasGetCoinsFree/Coins"));
		// The next ad ends skipped; the finally block puts back Finished so later tests, which
		// share this static field, get watched ads even if the click throws.
		Advertisement.nextResult = ShowResult.Skipped;
		try {
			Run ("click WatchAd");
		} finally {
			Advertisement.nextResult = ShowResult.Finished;
		}
		// The skipped ad leaves the coins at 100.
		Assert.Equal (100, SavedCoins);
		Assert.Equal (0, Host.Errors);
	}

	[Fact]
	public void BannerAds_TopOnMainScreen_HiddenByShop_BottomInMiniGames ()
	{
		Load (Scenes.MainGamePlay);
		Assert.True (Printed ("[banner] created at Top") && Printed ("[banner] shown at Top"));
		Run ("click Shop");
		Assert.True (Printed ("[banner] hidden"));
		// Hidden is counted twice, once for the shop and once on leaving for the mini-game menu;
		// entry 1 is Memory, and the mini-game shows its banner at the bottom.
		Run ("click " + Shop + "Close", "wait 0.1", "click MiniGames", "wait 0.1", "click SelectMiniGames/Content/1", "wait 0.1");
		Assert.Equal (2, Count ("[banner] hidden"));
		Assert.True (Printed ("[banner] created at Bottom") && Printed ("[banner] shown at Bottom"));
	}

	[Fact]
	public void Background_ChosenAtRandomAtStart ()
	{
		var seen = new System.Collections.Generic.HashSet<string> ();
		// Each seed starts a fresh run; six seeds must give at least two different backgrounds,
		// all from the three known sprites, so the choice is neither fixed nor out of range.
		for (int seed = 1; seed <= 6; seed++) {
			Host.Reset ();
			Random.InitState (seed);
			Load (Scenes.MainGamePlay);
			Run ("wait 0.1");
			seen.Add (Find ("Background").GetComponent<Image> ().sprite.name);
		}
		Assert.True (seen.Count > 1);
		Assert.Subset (new System.Collections.Generic.HashSet<string> { "Room", "Garden", "Street" }, seen);
	}

	[Fact]
	public void MiniGamesButton_LoadsTheMiniGameMenu ()
	{
		Load (Scenes.MainGamePlay);
		Run ("click MiniGames");
		Assert.Equal (Scenes.SelectMiniGames, Application.loadedLevelName);
		Assert.True (Printed ("[banner] hidden"));
		Assert.Equal (0, Host.Errors);
	}

	[Fact]
	public void SelectMiniGames_ListsEachGame_EntryLoadsIt_CloseReturns ()
	{
		// Both are set to other values before Load, so the checks below show the menu scene itself
		// restores normal speed and portrait.
		Time.timeScale = 0;
		Screen.orientation = ScreenOrientation.LandscapeLeft;
		Load (Scenes.SelectMiniGames);
		Run ("wait 0.1");
		Assert.Equal (1, Time.timeScale);
		Assert.Equal (ScreenOrientation.Portrait, Screen.orientation);
		// The Content cells follow this order; index 3, Penguin, is clicked below.
		Assert.Equal (new[] { "AA", "Memory", "Save Minion", "Penguin", "Monkey" }, Enumerable.Range (0, 5).Select (i => TextOf ("SelectMiniGames/Content/" + i + "/Name")));
		Assert.Equal ("PenguinIcon", Find ("SelectMiniGames/Content/3/Icon").GetComponent<Image> ().sprite.name);
		Run ("click SelectMiniGames/Content/3");
		Assert.Equal (Scenes.Penguin, Application.loadedLevelName);
		// The load command returns to the menu, whose Close button goes back to the main scene.
		Run ("load " + Scenes.SelectMiniGames, "click SelectMiniGames/Close");
		Assert.Equal (Scenes.MainGamePlay, Application.loadedLevelName);
	}

	[Fact]
	public void JPAudioRecord_RecordsLoudTake_EndsAfterQuietChecks_PlaysBack_ListensAgain ()
	{
		Load (Scenes.Test);
		Run ("mic 0.3", "wait 0.5");
		Assert.Equal ("State.recording", TextOf ("JPAudioRecord/Log"));
		// Four quiet checks, 0.3 s apart, end the take.
		Run ("mic 0", "wait 0.6");
		Assert.False (Printed ("[sound] Replay"));
		// Four checks 0.3 s apart take 1.2 s, past the 0.6 s checked above but within the 1.6 s
		// reached here, so the take stops and is replayed only now.
		Run ("wait 1");
		Assert.True (Printed ("[mic] stopped") && Printed ("[sound] Replay"));
		Run ("wait 2");
		Assert.Equal ("State.defauls", TextOf ("JPAudioRecord/Log"));
		// The text returns to its default and the microphone listens a second time.
		Assert.Equal (2, Count ("[mic] listening"));
		// The five-second clip loops: a take heard later, and over its wrap to the start, plays back.
		Run ("wait 8.4", "mic 0.3", "wait 0.5");
		Assert.Equal ("State.recording", TextOf ("JPAudioRecord/Log"));
		Run ("mic 0", "wait 2");
		// The later loud take is replayed too: two Replay lines in all.
		Assert.Equal (2, Count ("[sound] Replay"));
		Assert.Equal (0, Host.Errors);
	}

	[Fact]
	public void UnityAdsButton_ShowsAnAdAndWritesTheResult ()
	{
		Load (Scenes.Test);
		// gui presses the OnGUI button labelled Show Ad; the ad's result, Finished unless a test
		// changes Advertisement.nextResult, is written to the Log text.
		Run ("wait 0.1", "gui Show Ad");
		Assert.Equal ("Finished", TextOf ("UnityADs/Log"));
	}

	[Fact]
	public void NewBehaviourScript_ShowsSceneName_NextAndBackLoadBuildIndexOneAndZero ()
	{
		Load (Scenes.Test);
		Run ("wait 0.1");
		Assert.Equal (Scenes.Test, TextOf ("NewBehaviourScript/Text"));
		Run ("click NewBehaviourScript/Next");
		// loadedLevel gives the build index of the loaded scene: Next loads 1, Back loads 0.
		Assert.Equal (1, Application.loadedLevel);
		Run ("load " + Scenes.Test, "click NewBehaviourScript/Back");
		Assert.Equal (0, Application.loadedLevel);
	}

	// Rules the screens rest on.

	[Fact]
	public void CoinsAndItemStates_PriceSubtracted_StatusOfAnIdReplaced_SavedForANewRun ()
	{
		PlayerPrefs.SetInt (Constrains.PLAYERPREFS_COINS, 100);
		Load (Scenes.MainGamePlay);
		OpenItem (1, 0);
		Run ("click Buy");
		Assert.Equal (50, SavedCoins);
		// Item statuses are saved as id:status pairs; buying the Cap (id 1) writes status 1, and
		// equipping it writes 3.
		Assert.Equal ("1:1", PlayerPrefs.GetString (Constrains.PLAYERPREFS_ITEMS_STATUS));
		Run ("click Equip");
		Assert.Equal ("1:3", PlayerPrefs.GetString (Constrains.PLAYERPREFS_ITEMS_STATUS));
		// A new run reads the file again: what the game saved is there, a value never saved is not.
		PlayerPrefs.SetInt (Constrains.PLAYERPREFS_COINS, 999);
		Host.Reset ();
		Load (Scenes.MainGamePlay);
		Run ("wait 0.1");
		Assert.True (Active ("Minion/Hats/Cap"));
		// Tab 0, My Items, now lists the owned Cap first, with its equip toggle on.
		OpenItem (0, 0);
		Assert.Equal ("50", TextOf (Page + "Coins"));
		Assert.Equal ("Cap", TextOf (Page + "ItemCost/Name"));
		Assert.True (Find (Page + "Equip").GetComponent<Toggle> ().isOn);
		Assert.Equal (0, Host.Errors);
	}

	[Fact]
	public void Inventor_NextAndPreviousWrap_PreviewOff_UnequipOnlyOfTheItemInUse ()
	{
		PlayerPrefs.SetInt (Constrains.PLAYERPREFS_COINS, 50);
		Load (Scenes.MainGamePlay);
		OpenItem (1, 0);
		// Prev from the first of two hats wraps to the second, the Crown, previewed with the Gold
		// texture in place of the Cap.
		Run ("click Prev");
		Assert.Equal ("2 / 2", TextOf (Page + "Position"));
		Assert.True (Active ("Minion/Hats/Crown") && !Active ("Minion/Hats/Cap"));
		Assert.Equal ("Gold", Find ("Minion/Hats/Crown").GetComponent<Renderer> ().material.mainTexture.name);
		Run ("click Next");
		Assert.Equal ("1 / 2", TextOf (Page + "Position"));
		Assert.True (Active ("Minion/Hats/Cap") && !Active ("Minion/Hats/Crown"));
		// The cap worn; buying the free crown turns the equip toggle off for an item not in use:
		// nothing is taken off.
		Run ("click Buy", "click Equip", "click Next", "click Buy");
		Assert.False (Find (Page + "Equip").GetComponent<Toggle> ().isOn);
		// The Cap (1) is equipped with status 3 and the Crown (2) bought with status 1, pairs
		// separated by ";".
		Assert.Equal ("1:3;2:1", PlayerPrefs.GetString (Constrains.PLAYERPREFS_ITEMS_STATUS));
		Run ("click Prev");
		Assert.True (Active ("Minion/Hats/Cap") && !Active ("Minion/Hats/Crown"));
		Assert.True (Find (Page + "Equip").GetComponent<Toggle> ().isOn);
		// Taken off, the cap stays off in a new run.
		Run ("click Equip");
		// Taking the Cap off writes status 2 for it; after Host.Reset the Minion starts without
		// it.
		Assert.Equal ("1:2;2:1", PlayerPrefs.GetString (Constrains.PLAYERPREFS_ITEMS_STATUS));
		Assert.Equal (0, Host.Errors);
		Host.Reset ();
		Load (Scenes.MainGamePlay);
		Run ("wait 0.1");
		Assert.False (Active ("Minion/Hats/Cap"));
	}

	[Fact]
	public void Minion_HitsCountOnlyWhilePlaying_FallLocksOutEveryActionUntilItEnds ()
	{
		Load (Scenes.MainGamePlay);
		// Taps 0.7 s apart never add up to a fall; four quick taps below do.
		for (int i = 0; i < 4; i++)
			Run ("tap Head", "wait 0.7");
		Assert.False (Printed ("[anim] Minion: Fall"));
		Run ("tap Head", "tap Head", "tap Head", "tap Head");
		Assert.Equal (AnimManager.STR_Fall, State);
		// During the fall each of these actions is ignored; after 1.3 s the Minion is Idle and
		// takes actions again.
		Run ("click Eat", "click Gift", "click Sing", "tap Body", "swipe Head 10 0");
		Assert.Equal (AnimManager.STR_Fall, State);
		Run ("wait 1.3");
		Assert.Equal (AnimManager.STR_Idle, State);
		Run ("click Eat");
		Assert.StartsWith ("Eat", State);
		Assert.Equal (0, Host.Errors);
	}

	[Fact]
	public void Minion_AnotherActionStopsTheSong ()
	{
		Load (Scenes.MainGamePlay);
		// Gift clicked 1.5 s into the song; waiting 6 s passes the song's end, yet no EndSing is
		// printed, so the song stopped with the new action.
		Run ("click Sing", "wait 1.5", "click Gift");
		Assert.Equal (AnimManager.STR_TakeGift, State);
		Run ("wait 6");
		Assert.False (Printed ("[anim] Minion: EndSing"));
		Assert.Equal (AnimManager.STR_IdleGift, State);
		Assert.Equal (0, Host.Errors);
	}

	[Fact]
	public void AutoRecord_WaitsOutTheMinionsSound_ReplayZeroesSamplesUnderTheLoudThreshold ()
	{
		Load (Scenes.MainGamePlay);
		// Loud input during the song starts no take: AutoRecord waits while the Minion sings and
		// records only once the song is over.
		Run ("click Sing", "wait 1.2", "mic 0.3", "wait 3");
		Assert.Equal (RecordState.Waiting, AutoRecord.currentState);
		Assert.Equal (AnimManager.STR_Singing, State);
		Run ("wait 3");
		Assert.Equal (RecordState.Recording, AutoRecord.currentState);
		// Under the loud threshold but over the quiet one: the take goes on, and its samples are noise.
		Run ("mic 0.08", "wait 2", "mic 0", "wait 2");
		Assert.Equal (RecordState.PlayRecord, AutoRecord.currentState);
		Assert.Equal (AnimManager.STR_Lipsync, State);
		AudioClip take = AutoRecord.replaySource.clip;
		var samples = new float[take.samples];
		take.GetData (samples, 0);
		// The take holds only 0.3 samples and zeros, so the 0.08 stretch was zeroed rather than
		// kept.
		Assert.Contains (samples, s => Mathf.Abs (s) == 0.3f);
		Assert.All (samples, s => Assert.True (s == 0 || Mathf.Abs (s) == 0.3f));
		Assert.Equal (0, Host.Errors);
	}
}
