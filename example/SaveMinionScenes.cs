/*
 * Builds the Save Minion menu and game scenes from sprite buttons, tiles and blocks. JPButton
 * wires each sprite button by naming a controller object and a method as strings. The game scene
 * parks its GameUI far above the play area, cycles two hill sprites, and lines up twelve ground
 * tiles that each carry six looks. Five blocks match the tile trap looks by type. The ground's
 * first and last tiles are read back by child index, so the tile loop must be the ground's only
 * source of children.
 */
using System.Collections.Generic;
using UnityEngine;
using MiniGame.GameSaveMinion;

/// <summary>Save Minion: its menu and the game (also loaded as "GamePlay" by the menu's Play).</summary>
public static partial class Scenes
{
	static void SaveMinionSound ()
	{
		var sound = Obj ("SoundManager").AddComponent<MiniGame.GameSaveMinion.SoundManager> ();
		sound.Begin_game = Clip ("Begin_game");
		sound.Fall_down = Clip ("Fall_down");
		sound.Game_over = Clip ("Game_over");
		sound.Slide = Clip ("Slide", 0.3f);
		sound.tapBrick = Clip ("tapBrick", 0.2f);
		sound.True = Clip ("True", 0.5f);
		sound.Wrong = Clip ("Wrong", 0.5f);
		sound.backgroundAudio = Clip ("backgroundAudio", 30);
		sound.tapButton = Clip ("tapButton", 0.2f);
	}

	/// <summary>A sprite button: a tap on its collider sends method to controller.</summary>
	static JPUIButton JPButton (string name, GameObject parent, float x, GameObject controller, string method)
	{
		GameObject go = Obj (name, parent, x, 0);
		go.AddComponent<SpriteRenderer> ().sprite = Art (name);
		go.AddComponent<BoxCollider2D> ();
		var button = go.AddComponent<JPUIButton> ();
		// Both the field names and the method name are strings, so they must match exactly as
		// spelled, ControllerOBJ and MethodName included.
		Set (button, "ControllerOBJ", controller);
		Set (button, "MethodName", method);
		return button;
	}

	static void BuildSaveMinionMenu ()
	{
		MainCamera ();
		MiniGameSound ();
		SaveMinionSound ();
		GameObject front = Obj ("Menu");
		front.transform.localPosition = new Vector3 (0, 0, -1);
		var menu = front.AddComponent<Menu> ();
		JPButton ("Play", front, 0, front, "Play");
		// SoundOn and SoundOff share x 2, and SoundOff starts hidden, so only one of the two is
		// visible at a time.
		menu.openSoundBtn = JPButton ("SoundOn", front, 2, front, "ShowCloseSoundBtn").transform;
		menu.closeSoundBtn = JPButton ("SoundOff", front, 2, front, "ShowOpenSoundBtn").transform;
		menu.closeSoundBtn.gameObject.SetActive (false);
	}

	/// <summary>
	/// Twelve ground tiles 0.93 apart scroll left and are recycled past x = -5.27; the first
	/// carries the tutorial call. Five blocks of types 1 to 5 wait under the ground, in the same
	/// frame as the tiles (both parents at the origin), for a tap to send one to the current trap.
	/// The minion stands on the ground; nothing moves it down here: "move" stands for its fall.
	/// </summary>
	static void BuildGameSaveMinion ()
	{
		MainCamera ();
		MiniGameParts ();
		SaveMinionSound ();
		GameObject play = Obj ("Gameplay");
		var gameplay = play.AddComponent<Gameplay> ();
		Set (gameplay, "ColliderHit", Obj ("ColliderHit", play));
		gameplay.Tutorial = Look ("Tutorial", play, false).transform;
		gameplay.txtScore = Label ("Score", play);
		// The menu waits above the screen while the game plays.
		GameObject ui = Obj ("GameUI");
		ui.transform.localPosition = new Vector3 (-0.48f, 50f, -5f);
		var gameUI = ui.AddComponent<GameUI> ();
		Set (gameUI, "playBtn", JPButton ("Play", ui, 0, ui, "PlayClickBtn"));
		JPUIButton replay = JPButton ("Replay", ui, 0, ui, "ReplayClickBtn");
		replay.gameObject.SetActive (false);
		Set (gameUI, "replayBtn", replay);
		Set (gameUI, "openSoundBtn", JPButton ("SoundOn", ui, 1, ui, "ShowCloseSoundBtn").transform);
		Transform soundOff = JPButton ("SoundOff", ui, 1, ui, "ShowOpenSoundBtn").transform;
		soundOff.gameObject.SetActive (false);
		Set (gameUI, "closeSoundBtn", soundOff);

		GameObject sky = Obj ("Background");
		var cycle = sky.AddComponent<CycleController> ();
		// Distant equals the spacing of the two hills, at x 0 and 10, and stopPositon lies one
		// spacing left of the first.
		cycle.Distant = 10;
		cycle.stopPositon = new Vector3 (-10, 0, 0);
		cycle.listElement = new List<CycleElement> ();
		for (int i = 0; i < 2; i++) {
			GameObject hills = Obj ("Hills", sky, 10 * i, 3);
			hills.AddComponent<SpriteRenderer> ().sprite = Art ("Hills");
			hills.AddComponent<MoveConst> ();
			Set (hills.AddComponent<CycleElement> (), "controller", cycle);
			cycle.listElement.Add (hills.GetComponent<CycleElement> ());
		}

		GameObject ground = Obj ("Ground");
		var groundController = ground.AddComponent<GroundController> ();
		groundController.ListGroundFlat = new List<GroundFlatController> ();
		for (int i = 0; i < 12; i++) {
			// x = -4.34 + 0.93·i runs from -4.34 at i = 0 to 5.89 at i = 11. The recycle point
			// -5.27 is -4.34 - 0.93, exactly one tile left of the first.
			GameObject tile = Obj ("Tile", ground, -4.34f + 0.93f * i, 0.93f);
			var flat = tile.AddComponent<GroundFlatController> ();
			flat.sprites = new List<Transform> ();
			// Look index 0 is the plain Ground sprite and indexes 1 to 5 are Trap1 to Trap5, so a
			// trap look's index in sprites equals the block type that matches it.
			for (int type = 0; type < 6; type++) {
				GameObject look = Obj (type == 0 ? "Plain" : "Trap", tile);
				look.AddComponent<SpriteRenderer> ().sprite = Art (type == 0 ? "Ground" : "Trap" + type);
				flat.sprites.Add (look.transform);
			}
			tile.AddComponent<MoveConst> ();
			groundController.ListGroundFlat.Add (flat);
		}
		// Child 0 is the tile at -4.34 and child 11 the one at 5.89, which holds only while the
		// loop adds exactly twelve tiles in order as the ground's only children.
		ground.transform.GetChild (0).gameObject.AddComponent<CallTutorial> ();
		Set (groundController, "firstGroundFlat", ground.transform.GetChild (0));
		Set (groundController, "lastGroundFlat", ground.transform.GetChild (11));

		GameObject blocks = Obj ("Blocks");
		var listFlat = new List<FlatController> ();
		for (int type = 1; type <= 5; type++) {
			// x = -3.6 + 1.2·type puts blocks 1 to 5 at -2.4, -1.2, 0, 1.2 and 2.4, centred under
			// the screen at y -1.5.
			GameObject block = Obj ("Block" + type, blocks, -3.6f + 1.2f * type, -1.5f);
			block.AddComponent<SpriteRenderer> ().sprite = Art ("Block" + type);
			block.AddComponent<BoxCollider> ();
			block.AddComponent<FlatController> ().type = type;
			listFlat.Add (block.GetComponent<FlatController> ());
		}
		Set (blocks.AddComponent<FlatListController> (), "listFlat", listFlat);

		GameObject minion = Obj ("Minion", null, -3, 1.5f);
		Set (minion.AddComponent<MiniGame.GameSaveMinion.CharacterController> (), "sprite", Look ("Minion", minion).GetComponent<SpriteRenderer> ());
		GameObject devilObject = Obj ("Devil", null, -5, 0.5f);
		var devil = devilObject.AddComponent<DevilController> ();
		Set (devil, "devilNomal", Look ("Devil", devilObject));
		GameObject eating = Look ("DevilEating", devilObject);
		eating.AddComponent<DevilBloods> ();
		Animator eat = eating.AddComponent<Animator> ();
		// Eat is 1 long and fires ShowBlood at 0.5, halfway through, and it starts playing as soon
		// as the scene is built.
		eat.AddState ("Eat", 1f, null, (0.5f, "ShowBlood"));
		eat.Play ("Eat");
		Set (devil, "devilEating", eating);
		Set (devil, "blood", Look ("Blood", devilObject));
		Obj ("Overlay").AddComponent<TestEventMove> ();
	}
}
