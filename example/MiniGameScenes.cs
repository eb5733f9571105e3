using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using SoundMiniGame;
using MiniGame.AA;
using MiniGame.MemoryGame;

/// <summary>
/// The mini-game scenes: the parts they share (sound, pause, game over), the AA menu and game and
/// the memory game. Save Minion is in SaveMinionScenes.cs, Penguin and the monkey scene in
/// PenguinMonkeyScenes.cs.
/// </summary>
public static partial class Scenes
{
	/// <summary>
	/// The SoundMiniGame objects: the background source and the pooled effect sources first, then
	/// the manager, whose OnEnable applies the shared mute flag to them.
	/// </summary>
	static void MiniGameSound ()
	{
		GameObject background = Obj ("BackgroundSound");
		background.AddComponent<AudioSource> ();
		background.AddComponent<BackgroundSoundHandle> ();
		var effects = Obj ("SoundEffects").AddComponent<SoundEffectHandle> ();
		GameObject effect = Obj ("SoundEffect");
		effect.AddComponent<AudioSource> ();
		effects.obj_Sound = Host.Prefab (effect);
		effects.list_ObjSound = new List<GameObject> ();
		Obj ("SoundMiniGame").AddComponent<SoundMiniGame.SoundManager> ();
	}

	/// <summary>What every mini-game scene has: its sound, the pause canvas and button, the game-over dialog.</summary>
	static void MiniGameParts ()
	{
		MiniGameSound ();
		GameObject canvas = Obj ("CanvasPause");
		canvas.tag = "CanvasPause";
		var pause = canvas.AddComponent<HandlePauseMiniGame> ();
		pause.objPause = Obj ("Pause", canvas);
		Button ("Continue", pause.objPause, pause, "OnClick_Continue");
		Button ("Quit", pause.objPause, pause, "OnClick_Quit");
		pause.imgSound = Button ("Sound", pause.objPause, pause, "OnClick_Sound").image;
		pause.SoundOn = Art ("SoundOn");
		pause.SoundOff = Art ("SoundOff");
		pause.anim = OpenClose (pause.objPause);
		GameObject hud = Obj ("HUD");
		Button ("PauseButton", hud, hud.AddComponent<HandleButton> (), "OnClick_Pause");
		var over = Obj ("GameOver").AddComponent<HandleGameOverMiniGame> ();
		over.dialogGameOver = Obj ("Dialog", over.gameObject);
		over.textScore = Label ("Score", over.dialogGameOver);
		over.textCoin = Label ("Coins", over.dialogGameOver);
		Button ("Continue", over.dialogGameOver, over, "OnClickContinue");
		Button ("Quit", over.dialogGameOver, over, "OnClickQuit");
		over.anim = OpenClose (over.dialogGameOver);
	}

	/// <summary>A dialog's animator: "open" 1 plays Open, 0 plays Close.</summary>
	static Animator OpenClose (GameObject dialog)
	{
		Animator anim = dialog.AddComponent<Animator> ();
		anim.AddState ("Open", 0.5f);
		anim.AddState ("Close", 0.5f);
		anim.AddTransition ("open", 1, "Open");
		anim.AddTransition ("open", 0, "Close");
		return anim;
	}

	static void AASound ()
	{
		var sound = Obj ("SoundManager").AddComponent<MiniGame.AA.SoundManager> ();
		sound.soundButton = Clip ("Button", 0.2f);
		sound.soundClick = Clip ("Click", 0.2f);
		sound.soundWin = Clip ("Win");
		sound.soundLose = Clip ("Lose");
	}

	static void BuildAAMenu ()
	{
		MainCamera ();
		MiniGameSound ();
		AASound ();
		GameObject menu = Obj ("Menu");
		var buttons = menu.AddComponent<ButtonController> ();
		buttons.txtScore = Label ("Level", menu);
		Button ("Play", menu, buttons, "Play");
		GameObject medal = Obj ("Medal", menu);
		medal.AddComponent<Image> ().sprite = Art ("Medal");
		medal.AddComponent<Medal> ();
	}

	/// <summary>
	/// The circle turns about (0, 2); balls stick on its rim at the origin, where the hidden
	/// template ball waits, 2 from the centre, so balls of radius 0.3 touch when less than about 17 degrees
	/// apart. The row of balls to shoot stands 1 apart from (0, -3) and stops when its top ball
	/// reaches the trigger just below the rim. Object names hold no digits: the code finds balls
	/// by the numbers in their names.
	/// </summary>
	static void BuildAAGamePlay ()
	{
		var colors = MainCamera ().gameObject.AddComponent<CameraRandomColor> ();
		MiniGameParts ();
		AASound ();
		// In front of everything, so a tap anywhere reaches its OnMouseDown. It starts before the
		// circle, which reads the level's speed as it starts; the circle's point where balls stick
		// is then still (0, 0), the template's place.
		GameObject manager = Obj ("GameManager");
		manager.transform.localPosition = new Vector3 (0, 0, -1);
		manager.AddComponent<BoxCollider> ().size = new Vector3 (20, 20, 1);
		var game = manager.AddComponent<MiniGame.AA.GameManager> ();
		GameObject circle = Obj ("Circle", null, 0, 2);
		Image face = circle.AddComponent<Image> ();
		var center = circle.AddComponent<CircleCenter> ();
		GameObject ball = Obj ("Ball", circle, 0, -2);
		ball.tag = Constrains.triggerColliderNumberHit;
		Image ballImage = ball.AddComponent<Image> ();
		var ballCollider = ball.AddComponent<CircleCollider2D> ();
		ballCollider.isTrigger = true;
		ballCollider.radius = 0.3f;
		ball.AddComponent<CircleObjectCollider> ();
		ball.AddComponent<LineRenderer> ();
		ball.AddComponent<LineHitShoot> ();
		Label ("Text", ball).gameObject.AddComponent<NumberObj> ();
		ball.SetActive (false);
		center.circle_player = ball;
		GameObject stop = Obj ("Stop", null, 0, -0.5f);
		stop.tag = Constrains.triggerColliderMoveGrid;
		var stopCollider = stop.AddComponent<BoxCollider2D> ();
		stopCollider.isTrigger = true;
		stopCollider.size = new Vector2 (2, 0.2f);
		GameObject grid = Obj ("Grid", null, 0, -3);
		var layout = grid.AddComponent<GridLayoutGroup> ();
		layout.constraintCount = 1;
		layout.cellSize = new Vector2 (1, 1);
		var player = grid.AddComponent<MiniGame.AA.PlayerControl> ();
		player.objCenter = circle;
		GameObject shot = Obj ("Shot", grid);
		Image shotImage = shot.AddComponent<Image> ();
		var shotCollider = shot.AddComponent<CircleCollider2D> ();
		shotCollider.isTrigger = true;
		shotCollider.radius = 0.3f;
		shot.AddComponent<MyObjShoot> ();
		Label ("Text", shot).gameObject.AddComponent<NumberObj> ();
		player.num_circle = shot;
		colors.lstImage = new[] { face, ballImage, shotImage };
		game.playerControl = player;
		game.circleCenter = center;
		Text level = Label ("Level", null);
		level.gameObject.AddComponent<ShowLevel> ();
		game.textLevel = level.gameObject.AddComponent<NumberObj> ();
		center.gameManager = game;
	}

	/// <summary>
	/// A 750-wide panel (cells of 200 on 3 columns) of tiles showing a sheep; the tiles to find
	/// flash a wolf.
	/// </summary>
	static void BuildMemoryGame ()
	{
		MainCamera ();
		MiniGameParts ();
		var sound = Obj ("SoundManager").AddComponent<MiniGame.MemoryGame.SoundManager> ();
		sound.soundBackground = Clip ("Background", 30);
		sound.soundClick = Clip ("Click", 0.2f);
		sound.soundWin = Clip ("Win");
		sound.soundLose = Clip ("Lose");
		GameObject game = Obj ("Game");
		var menu = Obj ("Menu").AddComponent<ControllerMenu> ();
		menu.goGame = game;
		menu.textScore = Label ("Score", menu.gameObject);
		Sprite sheep = Art ("Sheep"), wolf = Art ("Wolf");
		GameObject tile = Obj ("Tile");
		tile.AddComponent<Image> ().sprite = sheep;
		var check = tile.AddComponent<ControllerCheck> ();
		check.mtCuu = sheep;
		check.mtSoi = wolf;
		check.sFail = Art ("Fail");
		tile.AddComponent<Button> ().onClick.AddListener (check, "OnClick");
		GameObject board = Obj ("Panel", game);
		((RectTransform)board.transform).sizeDelta = new Vector2 (750, 750);
		board.AddComponent<GridLayoutGroup> ();
		var panel = board.AddComponent<ControllerPanel> ();
		panel.goPosts = Host.Prefab (tile);
		panel.mtCuu = sheep;
		panel.mtSoi = wolf;
		panel.nextMap = Obj ("NextMap", game);
		panel.nextMap.SetActive (false);
		panel.goTipsGame = Obj ("Tips", game);
		panel.tTime = Label ("Time", game);
		panel.tFind = Label ("Find", game);
		panel.sTime = Obj ("TimeBar", game).AddComponent<Slider> ();
	}
}
