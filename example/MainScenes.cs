/*
 * Builds the main screen, the mini-game selector and the test screen by creating objects, adding
 * components and filling each component's references by hand. BuildMainGamePlay makes every piece
 * before anything that needs it. The minion's MinionItems and the hidden free-coins canvas exist
 * before BuildShop receives them. The cap, crown, skin material and background Image exist before
 * the shop items point at them. Buttons and toggles are wired with a target component and a method
 * name string, which the compiler does not check.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	/// <summary>
	/// The main screen: background, the minion with its colliders, clips and looks, its sounds, the
	/// listening microphone, the play canvas, the shop with its item page, the free-coins canvas and
	/// the start canvas over everything.
	/// </summary>
	static void BuildMainGamePlay ()
	{
		MainCamera ();
		// Made first, so its random background is set before the shop puts an equipped one on.
		GameObject background = Obj ("Background");
		Image backgroundImage = background.AddComponent<Image> ();
		var randomBackground = background.AddComponent<BackgroundRandomChange> ();
		randomBackground.imageBackground = backgroundImage;
		// backgroundImage is also the target of the Beach item's ItemBackgound further down, so
		// BackgroundRandomChange and that shop item both hold this one Image.
		randomBackground.listBG = new List<Sprite> { Art ("Room"), Art ("Garden"), Art ("Street") };

		GameObject minion = Obj ("Minion");
		Animator anim = MinionAnimator (minion);
		PlayerControl player = minion.AddComponent<PlayerControl> ();
		// ~0 has every bit set (value -1), so as a layer mask it includes all 32 layers.
		player.layerTouch = ~0;
		var events = minion.AddComponent<EventAnimations> ();
		// EventAnimations gets its PlayerControl here but its autoRecord only once the microphone
		// object exists further down. It sits on the minion beside the Animator whose states carry
		// the named events.
		events.playerControl = player;
		MinionItems minionItems = minion.AddComponent<MinionItems> ();
		Hitbox ("Head", minion, 0, 1.5f, 2, 1.5f, MinionTalking.Constrains.TAG_HEADER_COLLIDER);
		// Hitbox centres a width-by-height box at (x, y). The head spans y 0.75 to 2.25 and the
		// body y -1.75 to 0.75, so they meet without overlapping. The gift box at x 1.8 spans x
		// 1.3 to 2.3, clear of the body's -1 to 1.
		GameObject body = Hitbox ("Body", minion, 0, -0.5f, 2, 2.5f, MinionTalking.Constrains.TAG_BODY_COLLIDER);
		// Beside the body, so it never takes a tap meant for head or body; PlayerControl only opens
		// it while the minion holds the gift.
		Hitbox ("GiftBox", minion, 1.8f, -1, 1, 1, MinionTalking.Constrains.TAG_GIFTBOX_COLLIDER);
		// skin is the body's own material and the target of the Stripes clothes item, so that item
		// works on this material's texture.
		Material skin = Look (body, "MinionSkin", "Yellow");
		// Hats sits at y 2.3, just above the head box's top of 2.25. Both Hats items receive
		// hats.transform as their parent.
		GameObject hats = Obj ("Hats", minion, 0, 2.3f);
		GameObject cap = Obj ("Cap", hats);
		Look (cap, "Cap", "CapBlue");
		cap.SetActive (false);
		GameObject crown = Obj ("Crown", hats);
		Look (crown, "Crown", "Silver");
		crown.SetActive (false);

		GameObject soundObject = Obj ("MinionSound");
		soundObject.AddComponent<AudioSource> ();
		var sounds = soundObject.AddComponent<MinionSoundManager> ();
		sounds.eat = Clip ("eat");
		sounds.takeBox = Clip ("takeBox");
		sounds.gift = Clip ("gift");
		sounds.sing = Clip ("song", 5);
		sounds.hit = Clip ("hit", 0.5f);
		sounds.laught = Clip ("laugh");
		sounds.fall = Clip ("fall");

		// The microphone control: the play canvas hides it in the shop, so the minion does not listen there.
		GameObject micObject = Obj ("MicControl");
		var autoRecord = micObject.AddComponent<AutoRecord> ();
		// AutoRecord takes the MicControl from its own object and one AudioSource from each of two
		// child objects, MicInput and Replay, so input and replay are separate sources.
		autoRecord.mic = micObject.AddComponent<MicControl> ();
		autoRecord.source = Obj ("MicInput", micObject).AddComponent<AudioSource> ();
		autoRecord.replaySource = Obj ("Replay", micObject).AddComponent<AudioSource> ();
		autoRecord.playerControl = player;
		events.autoRecord = autoRecord;

		GameObject play = Obj ("CanvasGamePlay");
		var canvasGamePlay = play.AddComponent<CanvasGamePlay> ();
		play.AddComponent<RecordVidEveryPlay> ();
		canvasGamePlay.playerControl = player;
		canvasGamePlay.micControl = micObject;
		canvasGamePlay.scaleInshop = new Vector3 (0.6f, 0.6f, 1);
		canvasGamePlay.textRecording = Label ("TextRecording", play);
		canvasGamePlay.textLog = Label ("Log", play);
		canvasGamePlay.leftMenu = Obj ("LeftMenu", play, -3, 0);
		// The method name string must match exactly as spelled, e.g. BtnSendGift_Onclick and
		// BtnSelectGameMini_Onclick.
		Button ("Eat", canvasGamePlay.leftMenu, canvasGamePlay, "BtnEat_Onclick");
		Button ("Gift", canvasGamePlay.leftMenu, canvasGamePlay, "BtnSendGift_Onclick");
		Button ("Sing", canvasGamePlay.leftMenu, canvasGamePlay, "BtnSinging_Onclick");
		canvasGamePlay.rightMenu = Obj ("RightMenu", play, 3, 0);
		Button ("Shop", canvasGamePlay.rightMenu, canvasGamePlay, "BtnShop_Onclick");
		Button ("MiniGames", canvasGamePlay.rightMenu, canvasGamePlay, "BtnSelectGameMini_Onclick");
		canvasGamePlay.btnRecord = Button ("Record", canvasGamePlay.rightMenu, canvasGamePlay, "BtnRecordVid_Onclick").image;
		Button ("PlayLastVideo", canvasGamePlay.rightMenu, canvasGamePlay, "BtnPlayLastVideo_Onclick");

		GameObject freeCoins = Obj ("CanvasGetCoinsFree");
		var getCoinsFree = freeCoins.AddComponent<CanvasGetCoinsFree> ();
		getCoinsFree.textCoins = Label ("Coins", freeCoins);
		Button ("WatchAd", freeCoins, getCoinsFree, "Btn_ShowAds");
		// Starts hidden. It is built before the shop because BuildShop hands it to the Inventor
		// page as canvasGetCoinsFree.
		freeCoins.SetActive (false);

		// Ids run 1 to 4 across the groups, and the Crown costs 0. Each target must be the type
		// its Model branch casts to: Transform for ItemModel, Material for ItemTexture, Image for
		// ItemBackgound. Otherwise the cast throws at run time.
		canvasGamePlay.canvasShop = BuildShop (minionItems, freeCoins, new List<ItemType> {
			Group ("Hats", Item (1, "Cap", 50, Model<ItemModel> (cap, SlotItem.Hat, hats.transform, null)),
				Item (2, "Crown", 0, Model<ItemModel> (crown, SlotItem.Hat, hats.transform, new Texture ("Gold")))),
			Group ("Clothes", Item (3, "Stripes", 80, Model<ItemTexture> (body, SlotItem.Clothes, skin, new Texture ("Stripes")))),
			Group ("Backgrounds", Item (4, "Beach", 30, Model<ItemBackgound> (background, SlotItem.Background, backgroundImage, Art ("Beach"))))
		});

		GameObject start = Obj ("CanvasGameStart");
		var gameStart = start.AddComponent<CanvasGameStart> ();
		gameStart.canvasGameStart = start;
		gameStart.canvasMinigames = Panel ("MiniGamesPanel", start);
		gameStart.canvasStore = Panel ("StorePanel", start);
		gameStart.canvasInventory = Panel ("InventoryPanel", start);
		Button ("Play", start, gameStart, "BtnPlay_Onclick");
		Button ("MiniGames", start, gameStart, "BtnMiniGames_Onclick");
		Button ("Store", start, gameStart, "BtnStore_Onclick");
		Button ("Inventory", start, gameStart, "BtnInventory_Onclick");
		Button ("Facebook", start, gameStart, "BtnFacebook_Onclick");
	}

	/// <summary>The clip data of every state AnimManager names, with the events the minion's flows need.</summary>
	static Animator MinionAnimator (GameObject minion)
	{
		Animator anim = minion.AddComponent<Animator> ();
		string idle = AnimManager.STR_Idle;
		// Each call gives a state name, a number, an optional follow state and any (time, method)
		// events. In every call here with an end event, its time equals the number, e.g. Hit 0.6
		// with SetFallAnimation at 0.6.
		anim.AddState (idle, 2);
		anim.AddState (AnimManager.STR_Hit, 0.6f, idle, (0, "PlaySoundHit"), (0.6f, "SetFallAnimation"));
		anim.AddState (AnimManager.STR_Fall, 1.5f, idle, (0, "PlaySoundFall"), (1.5f, "EndAnimFall"));
		anim.AddState (AnimManager.STR_Laught, 1, idle, (0, "PlaySoundLaught"));
		foreach (string eat in new[] { AnimManager.STR_EatIceCream, AnimManager.STR_EatBanana, AnimManager.STR_EatApple })
			anim.AddState (eat, 1.5f, idle);
		// TakeGift, the three OpenGift states, StartSing and EndListen have null as follow state,
		// so their end event's method takes the next step. IdleGift, Singing, Listening and
		// Lipsync name neither a follow state nor an event.
		anim.AddState (AnimManager.STR_TakeGift, 1, null, (1, "EndAnimTakeBox"));
		anim.AddState (AnimManager.STR_IdleGift, 2);
		foreach (string open in new[] { AnimManager.STR_OpenGift1, AnimManager.STR_OpenGift2, AnimManager.STR_OpenGift3 })
			anim.AddState (open, 1.5f, null, (1.5f, "PlayAnimEndOpenBox"));
		anim.AddState (AnimManager.STR_EndTakeGift, 1, idle);
		anim.AddState (AnimManager.STR_StartSing, 1, null, (1, "EndAnimTakeMicro"));
		anim.AddState (AnimManager.STR_Singing, 1);
		anim.AddState (AnimManager.STR_EndSing, 1, idle);
		anim.AddState (AnimManager.STR_StartListen, 0.5f, AnimManager.STR_Listening);
		anim.AddState (AnimManager.STR_Listening, 1);
		anim.AddState (AnimManager.STR_EndListen, 0.5f, null, (0.5f, "PlayRecord"));
		anim.AddState (AnimManager.STR_Lipsync, 0.5f);
		anim.AddState (AnimManager.STR_VuotTrai, 1, idle);
		anim.AddState (AnimManager.STR_VuotPhai, 1, idle);
		// The controller's default state.
		anim.Play (idle);
		return anim;
	}

	static GameObject Hitbox (string name, GameObject parent, float x, float y, float width, float height, string tag)
	{
		// The box is 1 deep. Each part carries its own tag from MinionTalking.Constrains, which is
		// what distinguishes head, body and gift box.
		GameObject go = Obj (name, parent, x, y);
		go.tag = tag;
		go.AddComponent<BoxCollider> ().size = new Vector3 (width, height, 1);
		return go;
	}

	/// <summary>A renderer with its own material showing that texture.</summary>
	static Material Look (GameObject go, string material, string texture)
	{
		Renderer renderer = go.AddComponent<Renderer> ();
		// Each call makes a new Material, so every object that Look dresses has its own instance.
		renderer.material = new Material (material) { mainTexture = new Texture (texture) };
		return renderer.material;
	}

	static GameObject Panel (string name, GameObject parent)
	{
		GameObject go = Obj (name, parent);
		go.AddComponent<Image> ();
		go.SetActive (false);
		return go;
	}

	/// <summary>An item's look, on the object it changes: a model under parent, a material's texture, a background.</summary>
	static ItemModelInfo Model<T> (GameObject go, SlotItem slot, object target, Object look) where T : ItemModelInfo, new()
	{
		// T must be ItemModel, ItemTexture or ItemBackgound: the as casts leave one of the three
		// non-null, and the else branch takes the result as the background.
		T info = go.AddComponent<T> ();
		info.type = slot;
		var model = info as ItemModel;
		var texture = info as ItemTexture;
		var background = info as ItemBackgound;
		if (model != null) {
			model.parrent = (Transform)target;
			model.model = go;
			model.texture = (Texture)look;
		} else if (texture != null) {
			texture.material = (Material)target;
			texture.texture = (Texture)look;
		} else {
			background.Imagebackground = (Image)target;
			background.newBackgound = (Sprite)look;
		}
		return info;
	}

	static ItemShop Item (int id, string name, int cost, ItemModelInfo model)
	{
		return new ItemShop { idItem = id, nameItem = name, iconItem = Art (name + "Icon"), cost = cost, model = model };
	}

	static ItemType Group (string name, params ItemShop[] items)
	{
		// A copy of the params array fills listItems, so Group("My Items") with no items gives an
		// empty list.
		return new ItemType { nameTypeItem = name, iconTypeItem = Art (name + "Icon"), listItems = new List<ItemShop> (items) };
	}

	/// <summary>The shop (tabs and cells made from prefabs), its item page and the items the player owns.</summary>
	static CanvasShop BuildShop (MinionItems minionItems, GameObject freeCoins, List<ItemType> types)
	{
		// The cell and the tab are made once and turned into prefabs. The tab prefab points at the
		// cell through itemPre, and the shop at the tab through itemTypePre, forming a chain of
		// templates.
		GameObject cell = Obj ("Item");
		var itemData = cell.AddComponent<ItemData> ();
		itemData.nameItem = Label ("Name", cell);
		itemData.iconItem = Obj ("Icon", cell).AddComponent<Image> ();
		itemData.cost = Label ("Cost", cell);
		itemData.itemCost = itemData.cost.gameObject;
		Host.Prefab (cell);

		GameObject tab = Obj ("ItemType");
		var itemTypeData = tab.AddComponent<ItemTypeData> ();
		itemTypeData.background = tab.AddComponent<Image> ();
		itemTypeData.nameType = Label ("Name", tab);
		itemTypeData.iconType = Obj ("Icon", tab).AddComponent<Image> ();
		itemTypeData.itemPre = cell;
		itemTypeData.selectedColor = Color.yellow;
		itemTypeData.unSelectedColor = Color.white;
		Host.Prefab (tab);

		GameObject shopObject = Obj ("CanvasShop");
		var shop = shopObject.AddComponent<CanvasShop> ();
		shop.listTypeItem = types;
		shop.listObjectItemsType = new List<Transform> ();
		shop.listItems = new List<Transform> ();
		shop.itemTypePre = tab;
		shop.contentShop = Obj ("Content", shopObject);
		shop.textCoins = Label ("Coins", shop.contentShop);
		shop.contentItemType = Obj ("Types", shop.contentShop, 0, 3).transform;
		shop.contentItems = Obj ("Items", shop.contentShop).transform;
		Button ("Close", shop.contentShop, shop, "BtnShopClose_OnClick");
		shop.contentShop.SetActive (false);

		GameObject page = Obj ("Inventor", shopObject);
		var inventor = page.AddComponent<Inventor> ();
		shop.inventor = inventor;
		inventor.myItems = Group ("My Items");
		inventor.minionItems = minionItems;
		inventor.canvasGetCoinsFree = freeCoins;
		inventor.text_currentItem = Label ("Position", page);
		inventor.textCoins = Label ("Coins", page);
		inventor.itemCost = Obj ("ItemCost", page).AddComponent<ItemCost> ();
		inventor.itemCost.text_NameItem = Label ("Name", inventor.itemCost.gameObject);
		inventor.itemCost.text_costItem = Label ("Price", inventor.itemCost.gameObject);
		inventor.btnBuy = Button ("Buy", page, inventor, "BuyItems");
		inventor.textItemCost = Label ("Price", inventor.btnBuy.gameObject);
		GameObject equip = Obj ("Equip", page);
		inventor.btnEquip = equip.AddComponent<Toggle> ();
		inventor.btnEquip.onValueChanged.AddListener (inventor, "EventBtnEquipOnClick");
		inventor.textBtnEquip = Label ("Label", equip, "Use");
		Button ("Next", page, inventor, "NextItem");
		Button ("Prev", page, inventor, "PrevItem");
		Button ("Close", page, shop, "BtnInventorClose_OnClick");
		page.SetActive (false);
		return shop;
	}

	static void BuildSelectMiniGames ()
	{
		MainCamera ();
		// The entry becomes a prefab whose own Button calls the GameMiniEntry's OnClick;
		// SelectMiniGames keeps it as miniGameEntryPre.
		GameObject entry = Obj ("GameMiniEntry");
		var gameMiniEntry = entry.AddComponent<GameMiniEntry> ();
		gameMiniEntry.textNameGame = Label ("Name", entry);
		gameMiniEntry.imageIconGame = Obj ("Icon", entry).AddComponent<Image> ();
		entry.AddComponent<Image> ();
		entry.AddComponent<Button> ().onClick.AddListener (gameMiniEntry, "OnClick");
		Host.Prefab (entry);

		GameObject menu = Obj ("SelectMiniGames");
		var select = menu.AddComponent<SelectMiniGames> ();
		select.miniGameEntryPre = entry;
		select.content = Obj ("Content", menu).transform;
		select.listMiniGameObject = new List<GameObject> ();
		select.listGames = new List<MiniGameInfo> ();
		string[,] games = { { "AA", AAMenu }, { "Memory", MemoryGame }, { "Save Minion", SaveMinionMenu }, { "Penguin", Penguin }, { "Monkey", Monkey } };
		// GetLength(0) counts the 5 rows. For example, row 2 adds Save Minion with icon art Save
		// MinionIcon and scene SaveMinionMenu.
		for (int i = 0; i < games.GetLength (0); i++)
			select.listGames.Add (new MiniGameInfo { nameGame = games [i, 0], iconGame = Art (games [i, 0] + "Icon"), nameScene = games [i, 1] });
		Button ("Close", menu, select, "BtnClose_OnClick");
	}

	/// <summary>The test scripts: JPAudioRecord's listen-and-repeat, the Unity Ads button and the scene-name screen.</summary>
	static void BuildTest ()
	{
		MainCamera ();
		GameObject recorder = Obj ("JPAudioRecord");
		var record = recorder.AddComponent<JPAudioRecord> ();
		// Set takes the field name as a string, so each name must match JPAudioRecord's field
		// exactly, audiorePlay included.
		Set (record, "audio", Obj ("MicInput", recorder).AddComponent<AudioSource> ());
		Set (record, "audiorePlay", Obj ("Replay", recorder).AddComponent<AudioSource> ());
		Set (record, "micControl", recorder.AddComponent<MicControl> ());
		record.log = Label ("Log", recorder);

		GameObject ads = Obj ("UnityADs");
		ads.AddComponent<UnityADs> ().log = Label ("Log", ads);

		GameObject screen = Obj ("NewBehaviourScript");
		var script = screen.AddComponent<NewBehaviourScript> ();
		script._text = Label ("Text", screen);
		Button ("Next", screen, script, "NetxScreen");
		Button ("Back", screen, script, "Back");
	}
}
