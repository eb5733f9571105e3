/*
 * Drives each mini-game scene through a scripted host (Load, then Run commands such as click, tap,
 * wait, move, press and gui) and checks what a player would see: UI text, active objects, sprite
 * names, positions, the printed log and saved coins. The constructor resets shared static values
 * before every test. Small helpers read text, visibility, coins and the circle angle, list
 * flashing memory tiles, and record the ground tiles recycled over time. The first tests walk
 * through whole games, and the later ones pin the numeric rules behind them: trap order, block
 * cycling, AA level setup, memory grid growth and a single game over.
 */
using System.Collections.Generic;
using System.Linq;
using MiniGame.GameSaveMinion;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The mini-games, then the rules they rest on. Static game state carries from
/// one test to the next, so each test sets the flags, levels and speeds it relies on.
/// </summary>
public class MiniGameTests : GameTest
{
	/// <summary>
	/// xUnit builds a new instance for each test, so these resets run before every test. The
	/// penguin base speed of -0.11 is what the speed test steps from: one "&gt;" gives -0.111, so
	/// each step is 0.001.
	/// </summary>
	public MiniGameTests ()
	{
		GlobalVariableMiniGame.isMuteSound = false;
		GlobalVariableMiniGame.isPlayMiniGame = false;
		MiniGame.AA.Utils.level = 1;
		MoveConst.activeGlobal = true;
		MiniGame.Penguin.MoveConst.basespeed = -0.11f;
	}

	/// <summary>
	/// Fails if the path finds nothing, unlike Shown.
	/// </summary>
	static string Text (string path) { return Find (path).GetComponent<Text> ().text; }

	/// <summary>
	/// The null check comes first, so a missing or destroyed object counts as hidden instead of
	/// throwing. Because activeInHierarchy is used, an inactive parent also hides the object.
	/// </summary>
	static bool Shown (string path) { return Find (path) != null && Find (path).activeInHierarchy; }

	/// <summary>
	/// Game-over tests compare this saved total with the score shown, for example a score of 2
	/// paying 2 coins.
	/// </summary>
	static int Coins { get { return PlayerPrefs.GetInt (MinionTalking.Constrains.PLAYERPREFS_COINS); } }

	/// <summary>
	/// eulerAngles.z lies in [0, 360), so differences between two readings can wrap past zero.
	/// </summary>
	static float CircleAngle { get { return Find ("Circle").transform.eulerAngles.z; } }

	/// <summary>The memory tiles showing the wolf while they flash, as a player sees them.</summary>
	static List<int> Flashing ()
	{
		// A child's index is its name in the "Panel/i" paths the clicks use. The result is only
		// meaningful while the tiles are flashing.
		Transform panel = Find ("Panel").transform;
		return Enumerable.Range (0, panel.childCount).Where (i => panel.GetChild (i).GetComponent<Image> ().sprite.name == "Wolf").ToList ();
	}

	/// <summary>Watches a memory round flash, then picks the tiles that flashed.</summary>
	void PlayMemoryRound ()
	{
		// The first wait samples the tiles mid-flash, and the clicks come only after the flash has
		// ended. The last wait lets the round close and the next grid build.
		Run ("wait 1.5");
		List<int> tiles = Flashing ();
		Run ("wait 1.6");
		foreach (int i in tiles)
			Run ("click Panel/" + i);
		Run ("wait 1.2");
	}

	[Fact]
	public void PauseStopsPlayContinueResumesSoundChoiceLastsAcrossScenes ()
	{
		Load (Scenes.AAGamePlay);
		Run ("click PauseButton");
		Assert.True (Shown ("Pause"));
		// While paused, the circle must not turn, so two readings half a second apart are equal.
		float angle = CircleAngle;
		Run ("wait 0.5");
		Assert.Equal (angle, CircleAngle);
		Run ("click Pause/Continue", "wait 0.6");
		Assert.True (Printed ("[anim] Pause: Close"));
		Assert.False (Shown ("Pause"));
		Assert.NotEqual (angle, CircleAngle);

		// Pausing again and muting leaves the game paused until the shot sequence below resumes
		// it.
		Run ("click PauseButton", "click Pause/Sound");
		Assert.Equal ("SoundOff", Find ("Pause/Sound").GetComponent<Image> ().sprite.name);
		// A pooled source is muted right after Play: what is printed is what is heard.
		Run ("click Pause/Continue", "wait 1", "tap GameManager", "wait 0.5", "click PauseButton");
		Assert.Contains ("[sound] SoundEffect: Click (muted)", Log);
		// Every sound effect printed after muting must carry the muted mark, not just the click.
		Assert.All (Log.Where (l => l.StartsWith ("[sound] SoundEffect")), l => Assert.EndsWith ("(muted)", l));
		Run ("click Pause/Quit");
		Assert.Equal (Scenes.SelectMiniGames, Application.loadedLevelName);
		// The memory scene starts its background muted and shows SoundOff, so the choice survives
		// scene loads.
		Load (Scenes.MemoryGame);
		Assert.True (Printed ("[sound] BackgroundSound: Background (muted)"));
		Assert.Equal ("SoundOff", Find ("Pause/Sound").GetComponent<Image> ().sprite.name);
		Load (Scenes.Monkey);
		Run ("click Demo/Open");
		// The monkey panel's button reads SoundOn here, and one press leaves the global flag false
		// with a SoundOff sprite.
		Assert.Equal ("SoundOn", Find ("Panel/Sound").GetComponent<Image> ().sprite.name);
		Run ("click Panel/Sound");
		Assert.False (GlobalVariableMiniGame.isMuteSound);
		Assert.Equal ("SoundOff", Find ("Panel/Sound").GetComponent<Image> ().sprite.name);
		Run ("load AAMenu", "click Menu/Play");
		// Back in the AA menu, the latest effect plays unmuted.
		Assert.Equal ("[sound] SoundEffect: Button", Log.Last (l => l.StartsWith ("[sound] SoundEffect")));
		Assert.Equal (0, Host.Errors);
	}

	[Fact]
	public void GameOverShowsScorePaysCoinsContinueReloadsQuitLeaves ()
	{
		Load (Scenes.Penguin);
		// Half a second of play collects stars worth a score of 2.
		Run ("wait 0.6");
		Assert.Equal ("2", Text ("GameManager/Score"));
		// Dropping the character to y = -1 ends the game as a fall.
		Run ("move Char -2 -1");
		Assert.True (Shown ("GameOver/Dialog"));
		Assert.Equal ("2", Text ("Dialog/Score"));
		Assert.Equal ("2", Text ("Dialog/Coins"));
		Assert.Equal (2, Coins);
		Run ("click GameOver/Dialog/Continue", "wait 0.6");
		// Continue reloads the same scene, so the load line appears twice and the score restarts
		// at 0.
		Assert.Equal (2, Log.Count (l => l == "[scene] Penguin loaded"));
		Assert.Equal ("0", Text ("GameManager/Score"));
		Run ("move Char -2 -1", "click GameOver/Dialog/Quit");
		Assert.Equal (Scenes.SelectMiniGames, Application.loadedLevelName);

		// AA starts again from level 1 (lost with ball 2 of level 6's three, so no win is pending).
		MiniGame.AA.Utils.level = 6;
		Load (Scenes.AAGamePlay);
		Run ("tap GameManager", "wait 0.2", "tap GameManager", "wait 2");
		// A lost AA game shows the level it was lost on as its score.
		Assert.Equal ("6", Text ("Dialog/Score"));
		Run ("click GameOver/Dialog/Continue", "wait 0.6");
		Assert.Equal ("1", Text ("Level"));
	}

	[Fact]
	public void AAMenuShowsLevelPlayStartsLevelOneMedalFollowsBest ()
	{
		// A best of 12 with a current level of 5 gives a green medal. The menu shows the current
		// level, not the best.
		PlayerPrefs.SetInt ("HighLevel", 12);
		MiniGame.AA.Utils.level = 5;
		Load (Scenes.AAMenu);
		Assert.Equal ("5", Text ("Menu/Level"));
		Assert.Equal (Color.green, Find ("Medal").GetComponent<Image> ().color);
		Run ("click Play", "wait 0.1");
		Assert.Equal (Scenes.AAGamePlay, Application.loadedLevelName);
		// Play always starts at level 1, whatever the current level was.
		Assert.Equal ("1", Text ("Level"));
		Assert.Equal (0, Host.Errors);
	}

	[Fact]
	public void AAShotSticksBallOneWinsTouchingBallsLose ()
	{
		Load (Scenes.AAGamePlay);
		Assert.NotEqual (Color.white, Find ("Circle").GetComponent<Image> ().color);
		// Level 1 has a single shot, so one tap fires it. The ball sticks with its number, and its
		// grid entry is removed.
		Run ("tap GameManager", "wait 0.5");
		Assert.Equal ("1", Find ("Circle").GetComponentsInChildren<Text> ().Single ().text);
		Assert.Null (Find ("Grid/Number1"));
		// Using the last shot wins, raising both the current level and the saved best to 2.
		Run ("wait 1.5");
		Assert.Equal (2, MiniGame.AA.Utils.level);
		Assert.Equal (2, PlayerPrefs.GetInt ("HighLevel"));
		Assert.Equal ("2", Text ("Level"));
		// About 1.05 s after the win, the level label hides.
		Run ("wait 1.05");
		Assert.False (Shown ("Level"));
		// Level 2's preset balls sit half a turn apart: this shot meets the far one as it comes round.
		Run ("tap GameManager", "wait 2");
		Assert.True (Printed ("[sound] SoundEffect: Lose"));
		Assert.Equal ("2", Text ("Dialog/Score"));
	}

	[Fact]
	public void MemoryRightTilesCountDownAllFoundScoresWrongTileEnds ()
	{
		Load (Scenes.MemoryGame);
		Run ("wait 1.5");
		List<int> tiles = Flashing ();
		// The first round flashes three tiles, and the counter shows how many remain, padded with
		// spaces.
		Assert.Equal (3, tiles.Count);
		Run ("wait 1.6", "click Panel/" + tiles [0]);
		Assert.Equal (" 2 ", Text ("Find"));
		// A click after the round is won counts for nothing.
		Run ("click Panel/" + tiles [1], "click Panel/" + tiles [2], "click Panel/" + Enumerable.Range (0, 9).First (i => !tiles.Contains (i)), "wait 1.2");
		Assert.Equal ("1", Text ("Menu/Score"));
		// The next round asks for 4 tiles.
		Assert.Equal (" 4 ", Text ("Find"));
		Run ("wait 3");
		// The test takes the first tile whose stt is false as a wrong pick.
		int wrong = Enumerable.Range (0, 9).First (i => !Find ("Panel/" + i).GetComponent<MiniGame.MemoryGame.ControllerCheck> ().stt);
		// After a wrong tile, more clicks, on the right tiles too, count for nothing.
		Run (Enumerable.Range (0, 9).Prepend (wrong).Select (i => "click Panel/" + i).Append ("wait 1.1").ToArray ());
		Assert.Equal ("Fail", Find ("Panel/" + wrong).GetComponent<Image> ().sprite.name);
		Assert.Equal ("1", Text ("Dialog/Score"));
		// One Win from round one and one Lose, so the later clicks added no sounds.
		Assert.Equal (1, Log.Count (l => l == "[sound] SoundEffect: Win"));
		Assert.Equal (1, Log.Count (l => l == "[sound] SoundEffect: Lose"));
		Assert.Equal (0, Host.Errors);
	}

	[Fact]
	public void SaveMinionScrollsTutorialBlocksFallAndOverlay ()
	{
		Load (Scenes.SaveMinionMenu);
		Run ("tap Play", "wait 0.1");
		Assert.Equal (Scenes.GamePlay, Application.loadedLevelName);
		Transform tile = Find ("Ground/0").transform;
		Run ("wait 3");
		// At 3 s the first tile is a type-1 trap, the tutorial shows, and the ground stands still.
		Assert.True (Shown ("Tutorial"));
		Assert.Equal (1, tile.GetComponent<GroundFlatController> ().type);
		float x = tile.localPosition.x;
		Run ("wait 0.5");
		Assert.Equal (x, tile.localPosition.x);
		// Dropping the matching block scores 1, hides the tutorial and lets the ground scroll
		// left, so x decreases.
		Run ("press Block1", "release", "wait 0.1");
		Assert.Equal ("1", Text ("Gameplay/Score"));
		Assert.False (Shown ("Tutorial"));
		Assert.True (tile.localPosition.x < x);

		// The Start button stops the scroll, and Play restarts it.
		Run ("gui Start");
		x = tile.localPosition.x;
		Run ("wait 0.5");
		Assert.Equal (x, tile.localPosition.x);
		Run ("gui Play", "wait 0.5");
		Assert.True (tile.localPosition.x < x);

		// The first drop triggers the devil, and the blood follows 0.6 s later. A second move
		// hides the minion and brings up the dialog.
		Run ("move Minion -3 0.8");
		Assert.True (Shown ("DevilEating"));
		Assert.True (Printed ("[sound] SoundEffect: Fall_down"));
		Run ("wait 0.6");
		Assert.True (Shown ("Blood"));
		Run ("move Minion -3 0");
		Assert.False (Shown ("Minion/Minion"));
		Assert.Equal ("1", Text ("Dialog/Score"));
		// Replay loads GameSaveMinion, not the GamePlay scene that the menu opened.
		Run ("gui replay", "wait 0.1");
		Assert.Equal (Scenes.GameSaveMinion, Application.loadedLevelName);
		Assert.Equal (0, Host.Errors);
	}

	[Fact]
	public void PenguinStarsTrapsFallAndSpeedButtons ()
	{
		Load (Scenes.Penguin);
		// One ">" then two "<" move the speed from -0.111 to -0.109, one 0.001 step each time.
		Run ("gui >");
		Assert.Equal (-0.111f, MiniGame.Penguin.MoveConst.speed, 4);
		Run ("gui <", "gui <");
		Assert.Equal (-0.109f, MiniGame.Penguin.MoveConst.speed, 4);
		Run ("wait 0.5");
		Assert.Equal ("2", Text ("GameManager/Score"));
		Assert.True (Printed ("[sound] SoundEffect: collectStar"));
		Run ("wait 2");
		// The pole tips at about 2.5 s. By 3.5 s the spikes break, spin the character and end the
		// game.
		Assert.Equal ("Tip", Find ("Pole").GetComponent<Animator> ().state);
		Run ("wait 1");
		Assert.Equal ("Break", Find ("Spikes").GetComponent<Animator> ().state);
		Assert.True (Shown ("Char/Spin"));
		Assert.True (Shown ("GameOver/Dialog"));

		Load (Scenes.Penguin);
		// A shallow drop to -0.7 plays the fall sound once. Only the deeper drop to -1 ends the
		// game.
		Run ("move Char -2 -0.7", "wait 0.1");
		Assert.Equal (1, Log.Count (l => l == "[sound] SoundEffect: fallPenguin"));
		Run ("move Char -2 -1");
		Assert.True (Shown ("Char/Fall"));
		Assert.True (Shown ("GameOver/Dialog"));
		Assert.Equal (0, Host.Errors);
	}

	[Fact]
	public void MonkeyZombieStillUntilScore13ClimbsBySpeedJumpsBackUnderPlayer ()
	{
		// Nothing in the monkey scene starts play: continuing from pause does.
		Load (Scenes.Monkey);
		Run ("click PauseButton", "click Pause/Continue", "wait 1");
		// Below a score of 13 the zombie stays at -7.5.
		Assert.Equal (-7.5f, Find ("Zombie").transform.position.y);
		// The score is the monkey game's, which this fragment lacks; the test sets it.
		MiniGame.GameMonkey.GV.iScore = 14;
		Run ("wait 1");
		// At a score of 14 it climbs about 3 units in 1 s. At 100 it climbs another 3 in 0.5 s, so
		// a higher score means a faster climb.
		Assert.Equal (-4.5f, Find ("Zombie").transform.position.y, 1);
		MiniGame.GameMonkey.GV.iScore = 100;
		Run ("wait 0.5");
		Assert.Equal (-1.5f, Find ("Zombie").transform.position.y, 1);
		MiniGame.GameMonkey.GV.iScore = 0;
		Run ("move Player 0 2", "move Zombie 0 -10.5");
		// With the player at y = 2, a zombie moved to -10.5 is set to 2 - 7.5 = -5.5.
		Assert.Equal (-5.5f, Find ("Zombie").transform.position.y);
		Assert.Equal (0, Host.Errors);
	}

	/// <summary>The types of the tiles the ground recycles over that time, in order.</summary>
	List<int> Recycled (float seconds)
	{
		var types = new List<int> ();
		GroundFlatController last = GroundController.instance.GetCurrentEndFlat ();
		// Samples every 0.1 s, so 6 seconds is about 60 samples. A type is recorded only when the
		// end flat changes to a different object.
		for (float t = 0; t < seconds; t += 0.1f) {
			Run ("wait 0.1");
			GroundFlatController end = GroundController.instance.GetCurrentEndFlat ();
			if (end != last)
				types.Add (end.type);
			last = end;
		}
		return types;
	}

	[Fact]
	public void SaveMinionTrapRules_TwoPlainTilesForceATrap_NeverTheSameTrapTwiceInARow ()
	{
		// With the ground given 6 seconds, it must recycle more than 12 tiles.
		PlayerPrefs.SetInt ("ShowTutorial", 2);
		Load (Scenes.GameSaveMinion);
		List<int> low = Recycled (6);
		Assert.True (low.Count > 12);
		// At a low score the types run trap, plain, plain: index 0, 3, 6 and so on are traps and
		// the rest are 0.
		for (int i = 0; i < low.Count; i++)
			Assert.Equal (i % 3 == 0, low [i] != 0);
		// Trap types stay within 1 to 5, and 0 is plain.
		Assert.All (low, type => Assert.InRange (type, 0, 5));

		// From a score of 3 on, traps may follow traps: their types differ, and still no three plain tiles.
		Gameplay.instance.score = 60;
		List<int> high = Recycled (40);
		int pairs = 0;
		// Two traps in a row must differ, three plain tiles in a row never appear, and at least
		// one trap pair must turn up in 40 s.
		for (int i = 1; i < high.Count; i++) {
			if (high [i] != 0 && high [i - 1] != 0) {
				pairs++;
				Assert.NotEqual (high [i - 1], high [i]);
			}
			if (i > 1)
				Assert.False (high [i] == 0 && high [i - 1] == 0 && high [i - 2] == 0);
		}
		Assert.True (pairs > 0);
	}

	[Fact]
	public void SaveMinionBlocks_RightTypeFillsScoresCycles_WrongTypeGoesBack ()
	{
		Load (Scenes.GameSaveMinion);
		Run ("wait 3");
		GroundFlatController trap = GroundController.instance.GetCurrentTrap ();
		Transform[] blocks = Enumerable.Range (1, 5).Select (i => Find ("Block" + i).transform).ToArray ();
		Vector3[] slots = blocks.Select (b => b.localPosition).ToArray ();
		// During the tutorial a wrong block goes back to its own slot.
		Run ("press Block3", "release", "wait 0.5");
		Assert.True (Printed ("[sound] SoundEffect: Wrong"));
		Assert.Equal (slots, blocks.Select (b => b.localPosition).ToArray ());
		Assert.Equal (1, trap.type);
		Run ("press Block1", "release");
		Assert.Equal (0, trap.type);
		Assert.Equal (1, Gameplay.instance.score);
		// A right block sets the trap type to 0 and shifts every block one slot: block i takes
		// block i+1's slot, and block 5 takes block 1's.
		Assert.Equal (new[] { slots [1], slots [2], slots [3], slots [4], slots [0] }, blocks.Select (b => b.localPosition).ToArray ());

		// After it, a wrong block goes back and the blocks move on a slot.
		Run ("wait 1");
		trap = GroundController.instance.GetCurrentTrap ();
		// type % 5 + 1 never equals the type for types 1 to 5; for example 2 gives 3, and 5 gives
		// 1.
		int wrong = trap.type % 5 + 1;
		slots = blocks.Select (b => b.localPosition).ToArray ();
		Run ("press Block" + wrong, "release", "wait 0.5");
		Assert.Equal (1, Gameplay.instance.score);
		Assert.NotEqual (0, trap.type);
		// After the tutorial a wrong block still shifts the blocks, but the score and the trap
		// stay as they were.
		Assert.Equal (new[] { slots [1], slots [2], slots [3], slots [4], slots [0] }, blocks.Select (b => b.localPosition).ToArray ());
		Assert.Equal (0, Host.Errors);
	}

	[Fact]
	public void AALevelSetUp_ShotsHalfTheLevel_PresetBallsAThirdPlusTwo_TurnsAtHundredPlusLevel ()
	{
		foreach (int level in new[] { 1, 2, 7, 9 }) {
			MiniGame.AA.Utils.level = level;
			Load (Scenes.AAGamePlay);
			// Shots are 1 at level 1, otherwise level / 2, so 7 gives 3 and 9 gives 4.
			Assert.Equal (level == 1 ? 1 : level / 2, Find ("Grid").transform.childCount);
			// Preset balls are 3 at level 1, otherwise level / 3 + 2, so 9 gives 5. The extra
			// child is not a preset ball.
			Assert.Equal (level == 1 ? 3 : level / 3 + 2, Find ("Circle").transform.childCount - 1);
			Assert.Equal (level.ToString (), Text ("Level"));
			float from = CircleAngle;
			Run ("wait 0.5");
			// Wrapping into [0, 360) and taking the smaller arc accepts either turning direction.
			// At 100 + level degrees per second, level 9 turns 54.5° in 0.5 s.
			float turned = (CircleAngle - from + 360) % 360;
			Assert.Equal ((100 + level) / 2f, System.Math.Min (turned, 360 - turned), 1);
		}
		Assert.Equal (0, Host.Errors);
	}

	[Fact]
	public void MemoryGridGrowsWhenFindReachesColumnsLessOneSquared_TimerEndsTheGame ()
	{
		Load (Scenes.MemoryGame);
		PlayMemoryRound ();
		// A 3-column grid stays at 9 tiles until the count to find reaches (3 - 1)² = 4. The next
		// round then builds 16 tiles in 4 columns and asks for 5.
		Assert.Equal (9, Find ("Panel").transform.childCount);
		Assert.Equal (" 4 ", Text ("Find"));
		PlayMemoryRound ();
		Assert.Equal (16, Find ("Panel").transform.childCount);
		Assert.Equal (4, Find ("Panel").GetComponent<GridLayoutGroup> ().constraintCount);
		Assert.Equal (" 5 ", Text ("Find"));
		Assert.Equal ("2", Text ("Menu/Score"));

		// Five tiles give five seconds once they have flashed; then the game ends with the score.
		Run ("wait 7");
		Assert.False (Shown ("GameOver/Dialog"));
		Run ("wait 1.5");
		Assert.True (Shown ("GameOver/Dialog"));
		Assert.Equal ("2", Text ("Dialog/Score"));
		Assert.Equal (2, Coins);
	}

	[Fact]
	public void PenguinGameOverComesOnce_CoinsPaidOnce ()
	{
		Load (Scenes.Penguin);
		// The trap ends the game at 3.5 s with a score of 4, which pays 4 coins.
		Run ("wait 3.5");
		Assert.Equal ("4", Text ("Dialog/Score"));
		Assert.Equal (4, Coins);
		// A fall after the trap, even with play resumed from the pause dialog, ends nothing more.
		Run ("click PauseButton", "click Pause/Continue", "move Char -2 -1", "wait 1");
		// The dialog opened only once, and the coins were not paid again.
		Assert.Equal (1, Log.Count (l => l == "[anim] Dialog: Open"));
		Assert.Equal (4, Coins);
		Assert.Equal (0, Host.Errors);
	}
}
