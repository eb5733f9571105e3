using UnityEngine;
using MiniGame.Penguin;
using MiniGame.GameMonkey;

/// <summary>The Penguin game and the monkey scene.</summary>
public static partial class Scenes
{
	static GameObject Look (string name, GameObject parent, bool active = true)
	{
		GameObject go = Obj (name, parent);
		go.AddComponent<SpriteRenderer> ().sprite = Art (name);
		go.SetActive (active);
		return go;
	}

	static Collider2D Trigger (GameObject go, float radius)
	{
		var c = go.AddComponent<CircleCollider2D> ();
		c.radius = radius;
		c.isTrigger = true;
		return c;
	}

	/// <summary>
	/// The penguin stands at (-2, 0) (gravity off while it stands; "move" stands for a fall).
	/// The track scrolls left under it: five pieces of ice 2 apart from x = 1, each with its star
	/// (shown or not by chance, 0.8 above the ice's centre line at the penguin's height), then a
	/// leaning trap at 12 and a sharp trap at 15.
	/// </summary>
	static void BuildPenguin ()
	{
		MainCamera ();
		MiniGameParts ();
		var sound = Obj ("SoundManager").AddComponent<MiniGame.Penguin.SoundManager> ();
		sound.breakIce = Clip ("breakIce");
		sound.fallPenguin = Clip ("fallPenguin");
		sound.buttonPenguinSki = Clip ("buttonPenguinSki", 0.2f);
		sound.tapIce = Clip ("tapIce", 0.2f);
		sound.collectStar = Clip ("collectStar", 0.5f);
		sound.backgroundPenguinSki = Clip ("backgroundPenguinSki", 30);
		GameObject manager = Obj ("GameManager");
		manager.AddComponent<MiniGame.Penguin.GameManager> ().txtScore = Label ("Score", manager);

		GameObject penguin = Obj ("Char", null, -2, 0);
		var character = penguin.AddComponent<PSCharacterController> ();
		Set (character, "runSprite", Look ("Run", penguin).transform);
		Set (character, "fallSprite", Look ("Fall", penguin, false).transform);
		Set (character, "rotationSprite", Look ("Spin", penguin, false).transform);
		penguin.AddComponent<Rigidbody2D> ().gravityScale = 0;
		penguin.AddComponent<BoxCollider2D> ().size = new Vector2 (0.6f, 1);

		GameObject track = Obj ("Track");
		track.AddComponent<MiniGame.Penguin.MoveConst> ();
		for (int i = 0; i < 5; i++) {
			GameObject ice = Look ("Ice", track);
			ice.transform.localPosition = new Vector3 (1 + 2 * i, -0.5f, 0);
			var iceController = ice.AddComponent<IceController> ();
			iceController.iceType = (IceController.IceTypes)(i % 3);
			GameObject star = Look ("Star", ice);
			Trigger (star, 0.3f);
			star.AddComponent<StarTrigger> ();
			iceController.star = star.AddComponent<StarController> ();
			iceController.star.pos1 = new Vector3 (0, 0.8f, 0);
			iceController.star.pos2 = new Vector3 (0.5f, 0.8f, 0);
		}
		GameObject lean = Obj ("LeanTrap", track, 12, 0);
		Trigger (lean, 0.3f);
		GameObject pole = Look ("Pole", lean);
		Animator tip = pole.AddComponent<Animator> ();
		tip.AddState ("Tip", 0.5f, null, (0.5f, "Finished"));
		tip.AddTransition ("hit", 1, "Tip");
		Set (pole.AddComponent<TrapLeanFinish> (), "myAnimator", tip);
		Set (lean.AddComponent<TrapLeanTrigger> (), "myAnimator", tip);
		GameObject sharp = Obj ("SharpTrap", track, 15, 0);
		Trigger (sharp, 0.3f);
		Animator spikes = Look ("Spikes", sharp).AddComponent<Animator> ();
		spikes.AddState ("Break", 0.5f);
		spikes.AddTransition ("break", 1, "Break");
		sharp.AddComponent<TrapSharpTrigger> ().spriteAnimator = spikes;
		Obj ("Speed").AddComponent<TestController> ();
	}

	/// <summary>The player at the camera's height, the zombie 7.5 (1.5 half-screens) below; Demo's pause panel.</summary>
	static void BuildMonkey ()
	{
		MainCamera ();
		MiniGameParts ();
		GameObject player = Look ("Player", null);
		GameObject zombie = Look ("Zombie", null);
		zombie.transform.localPosition = new Vector3 (0, -7.5f, 0);
		zombie.AddComponent<HandleZombie> ().player = player.transform;
		GameObject panel = Obj ("Demo");
		var demo = panel.AddComponent<Demo> ();
		Button ("Open", panel, demo, "show_DialogPause");
		demo.objPause = Obj ("Panel", panel);
		Button ("Continue", demo.objPause, demo, "OnClick_Continue");
		Button ("Quit", demo.objPause, demo, "OnClick_Quit");
		demo.imgSound = Button ("Sound", demo.objPause, demo, "OnClick_Sound").image;
		demo.SoundOn = Art ("SoundOn");
		demo.SoundOff = Art ("SoundOff");
	}
}
