// The engine's part that Unity's scene and prefab files play: the scenes and prefabs of
// ../shared/scenes.md built in code, with blank placeholder art, their inspector values set before Awake.
using UnityEngine;

/// <summary>
/// Holds the builders for the scenes and prefabs. Register must run before the first
/// Engine.LoadScene so the scene names, prefabs and Resources paths exist when the game looks for
/// them.
/// </summary>
static class Scenes
{
	/// <summary>A blank placeholder sprite, w x h design units, its pivot at the top left.</summary>
	static Sprite Blank(string name, int w, int h)
	{
		// Pivot (0, 1) is the top left corner in normalized sprite coordinates. Pixels per unit is
		// 1, so a w x h sprite covers w x h design units.
		Sprite sprite = Sprite.Create(new Texture2D(w, h), new Rect(0, 0, w, h), new Vector2(0f, 1f), 1f);
		sprite.name = name;
		return sprite;
	}

	static Sprite[] Blanks(string name, int count, int w, int h)
	{
		Sprite[] sprites = new Sprite[count];
		// Names are numbered from 0. For example, Blanks("continue_", 4, ...) gives continue_0 to
		// continue_3.
		for (int i = 0; i < count; i++) sprites[i] = Blank(name + i, w, h);
		return sprites;
	}

	/// <summary>An object at x, y (design space, y down) and z, under parent; with a sprite, w x h, when w > 0; with a collider over it when tap.</summary>
	static GameObject Obj(string name, float x, float y, float z, int w = 0, int h = 0, bool tap = false, GameObject parent = null)
	{
		GameObject go = new GameObject(name);
		// The parent is set before localPosition, so x, y and z are offsets from the parent. The
		// parent setter keeps the world position, and the line below then overwrites it.
		if (parent != null) go.transform.parent = parent.transform;
		// Design y grows downward and world y grows upward. For example, y 700 is stored as -700.
		go.transform.localPosition = new Vector3(x, -y, z);
		if (w > 0) go.AddComponent<SpriteRenderer>().sprite = Blank(name, w, h);
		// AddComponent calls FitSprite on a new BoxCollider2D as it is attached. That is why the
		// collider comes after the sprite renderer.
		if (tap) go.AddComponent<BoxCollider2D>();
		return go;
	}

	/// <summary>A button: a sprite with a collider and the script T.</summary>
	static T Button<T>(string name, float x, float y, int w, int h, GameObject parent = null) where T : Component
	{
		// A top-level button sits at z -1. A child sits 0.1 in front of its parent. For example, a
		// child of a page at z 0 ends up at world z -0.1. Front lists lower z first.
		return Obj(name, x, y, parent == null ? -1f : -0.1f, w, h, true, parent).AddComponent<T>();
	}

	/// <summary>A whole-screen page with a collider, so that nothing behind it takes touches.</summary>
	static GameObject Page(string name)
	{
		// The page is 480 x 800 at the origin, which is the whole design screen.
		return Obj(name, 0, 0, 0, 480, 800, true);
	}

	static GameObject Camera()
	{
		// Design (240, 400) is the centre of the 480 x 800 screen. An orthographic size of 400 is
		// half its height, so the camera shows exactly the design area.
		GameObject go = Obj("Main Camera", 240, 400, -50);
		// Camera.main, used by G.JudgeHit and the player's ToScreen, is looked up by this tag.
		go.tag = "MainCamera";
		go.AddComponent<Camera>().orthographicSize = 400f;
		return go;
	}

	public static void Register(string assets)
	{
		// Every prefab is built once by Engine.Prefab from its lambda. The returned object is the
		// template that is assigned to script fields and registered in Resources below.
		GameObject indicator = Engine.Prefab(() =>
		{
			GameObject go = Page("Indicator");
			go.AddComponent<IndicatorAutoDestroy>();
			go.AddComponent<IndicatorBG>();
			return go;
		});
		GameObject serverManager = Engine.Prefab(() =>
		{
			GameObject go = new GameObject("ServerManager");
			go.AddComponent<ServerManager>().base_url = assets;
			return go;
		});
		GameObject testServer = Engine.Prefab(() => { GameObject go = new GameObject("TestServer"); go.AddComponent<TestServer>(); return go; });
		GameObject iad = Engine.Prefab(() => { GameObject go = new GameObject("iAD"); go.AddComponent<iAD>(); return go; });
		GameObject tapjoy = Engine.Prefab(() => { GameObject go = new GameObject("TapjoyPlugin"); go.AddComponent<TapjoyPlugin>(); return go; });
		GameObject stageIcon = Engine.Prefab(() =>
		{
			GameObject go = Obj("StageIcon", 0, 0, 0, 80, 80, true);
			go.tag = "Jewel";
			return go;
		});
		GameObject stageComplete = Engine.Prefab(() => Obj("StageComplete", 0, 0, 0, 480, 400));
		GameObject blackFill = Engine.Prefab(() => Obj("BlackFill", 0, 0, 0, 480, 800));
		GameObject ending = Engine.Prefab(() =>
		{
			// The object name "endhing" matches the "Prefabs/endhing" key registered below.
			GameObject go = Page("endhing");
			go.AddComponent<StageCompleteClose>();
			return go;
		});

		GameObject line = Engine.Prefab(() =>
		{
			GameObject go = new GameObject("Line");
			go.AddComponent<SpriteRenderer>();
			go.AddComponent<GeneralObject>();
			return go;
		});
		GameObject howTo = Engine.Prefab(() =>
		{
			GameObject go = Page("HowTo");
			// The three pages are howto_page_0 to howto_page_2, in that order.
			go.AddComponent<exp2>().sprite = Blanks("howto_page_", 3, 480, 800);
			return go;
		});
		GameObject exPage = Engine.Prefab(() =>
		{
			GameObject go = new GameObject("ExPage");
			// Obj is given no size here, so it adds no sprite. The renderer added after it starts
			// empty, and so does the TextMesh below.
			Obj("bg_story", 0, 0, 0, parent: go).AddComponent<SpriteRenderer>();
			Obj("story_text", 40, 160, -0.1f, parent: go).AddComponent<TextMesh>();
			// ExPage itself has no sprite or collider. Only these two buttons take touches.
			Button<AnsCloseEx>("bt_close", 340, 700, 120, 60, go);
			exp1 button = Button<exp1>("bt_howto", 20, 700, 120, 60, go);
			button.sprite = Blanks("bt_howto_", 3, 120, 60);
			button.exp = howTo;
			return go;
		});
		GameObject resultPage = Engine.Prefab(() =>
		{
			GameObject go = Page("ResultPage");
			go.AddComponent<BackFilter>();
			Button<ResultNext>("bt_next", 140, 300, 200, 60, go);
			// One indicator prefab is shared by every script that gets one: the share, buy and
			// ad-wall buttons, and Initialize in Title.
			Button<ResultShare>("bt_share", 140, 380, 200, 60, go).indicator = indicator;
			Button<ResultReview>("bt_review", 140, 460, 200, 60, go);
			Button<ToTitle>("bt_title", 140, 540, 200, 60, go);
			Button<GoodApps>("bt_apps", 140, 620, 200, 60, go);
			return go;
		});
		GameObject continuePage = Engine.Prefab(() =>
		{
			GameObject go = Page("ContinuePage");
			go.AddComponent<BackFilter>();
			go.AddComponent<ContinueRandom>().bg = Blanks("continue_", 4, 480, 800);
			Button<Continue>("bt_retry", 140, 500, 200, 60, go);
			Button<ResultShare>("bt_share", 140, 580, 200, 60, go).indicator = indicator;
			Button<ToTitle>("bt_title", 140, 660, 200, 60, go);
			return go;
		});
		GameObject popupItem = Engine.Prefab(() =>
		{
			// Unlike a Page, this popup gets no collider of its own. Only its close button takes a
			// touch.
			GameObject go = Obj("PopupItem", 90, 200, 0, 300, 300);
			go.AddComponent<PopupItemShow>();
			// The position is relative to the popup. Local (320, 200) plus the popup's (90, 200)
			// lands the button at design (410, 400), z -0.1.
			Button<PopupItemClose>("bt_close", 320, 200, 60, 60, go);
			return go;
		});
		GameObject selectHint = Engine.Prefab(() =>
		{
			GameObject go = Page("SelectHint");
			go.AddComponent<BackFilter>();
			Button<Hint2>("bt_showhint", 140, 260, 200, 60, go);
			Button<Answer>("bt_showanswer", 140, 340, 200, 60, go);
			Button<NextFree>("bt_free", 140, 420, 200, 60, go);
			Button<AdItem>("bt_buy", 140, 500, 200, 60, go).indicator = indicator;
			Button<SelectHintClose>("bt_close", 140, 600, 200, 60, go);
			return go;
		});
		GameObject showHint = Engine.Prefab(() =>
		{
			GameObject go = Obj("ShowHint", 90, 280, 0, 300, 320, true);
			go.AddComponent<HintText>();
			Button<HintClose>("bt_close", 180, 620, 120, 60, go);
			return go;
		});
		GameObject showAnswer = Engine.Prefab(() =>
		{
			GameObject go = Page("ShowAnswer");
			go.AddComponent<BackFilter>();
			// The answer image is a 400 x 600 child sprite that AnsPage gets as a reference. Its
			// parent's BackFilter and page collider stay behind it.
			go.AddComponent<AnsPage>().ans = Obj("answer", 40, 40, -0.1f, 400, 600, parent: go);
			Button<AnsClose>("bt_close", 340, 720, 120, 60, go);
			return go;
		});
		GameObject selectFree = Engine.Prefab(() =>
		{
			GameObject go = Page("SelectFree");
			go.AddComponent<BackFilter>();
			// The window sprites are given in this order: index 0 is the test window, index 1 the
			// normal one.
			go.AddComponent<BGAdPage>().window = new Sprite[] { Blank("free_window_test", 480, 800), Blank("free_window", 480, 800) };
			Button<AdWall>("bt_wall", 140, 260, 200, 60, go).indicator = indicator;
			Button<AdMovie>("bt_movie", 140, 340, 200, 60, go);
			Button<InDooors>("bt_promo", 140, 420, 200, 60, go);
			Button<AdClose>("bt_back", 140, 540, 200, 60, go);
			Button<DialogClose>("bt_done", 140, 620, 200, 60, go);
			return go;
		});

		Resources.Register("Prefabs/Indicator", indicator);
		Resources.Register("Prefabs/SelectHint", selectHint);
		Resources.Register("Prefabs/ShowHint", showHint);
		Resources.Register("Prefabs/ShowAnswer", showAnswer);
		Resources.Register("Prefabs/SelectFree", selectFree);
		Resources.Register("bg_story1", Blank("bg_story1", 480, 800));
		// Each key "stageN" holds a sprite named "answer_stageN", for stages 1 to MAXSTAGE.
		for (int i = 1; i <= G.MAXSTAGE; i++) Resources.Register("stage" + i, Blank("answer_stage" + i, 400, 600));
		Resources.Register("Prefabs/ServerManager", serverManager);
		Resources.Register("Prefabs/endhing", ending);
		// All MAXSTAGE icons go under one path. LoadAll returns the whole array, stage_icon0 to
		// stage_icon47, while Load returns only the first.
		Resources.Register("stage_icon", Blanks("stage_icon", G.MAXSTAGE, 80, 80));
		// This makes four paths, mapping_1 to mapping_4, each with ten 48 x 48 sprites. For
		// example, mapping_2_0 to mapping_2_9.
		for (int i = 1; i <= 4; i++) Resources.Register("mapping_" + i, Blanks("mapping_" + i + "_", 10, 48, 48));

		Engine.AddScene("Title", () =>
		{
			Camera();
			// This is a separate ServerManager object built in the scene, apart from the
			// ServerManager prefab registered above. Both get the same base_url.
			Obj("ServerManager", 0, 0, 0).AddComponent<ServerManager>().base_url = assets;
			GameObject sound = Obj("SoundManager", 0, 0, 0);
			sound.tag = "SoundManager";
			sound.AddComponent<SoundManager>();
			Initialize init = Obj("Initialize", 0, 0, 0).AddComponent<Initialize>();
			// The order of the ad prefabs is test server, iAD, then Tapjoy.
			init.AdPrefab = new GameObject[] { testServer, iad, tapjoy };
			init.indicator = indicator;
			Obj("MemManager", 0, 0, 0).AddComponent<MemManager>();
			Obj("Title", 0, 0, 0).AddComponent<Title>();
			Obj("title_logo", 40, 120, 0, 400, 200);
			Button<ButtonNewGame>("bt_newgame", 140, 420, 200, 60);
			Button<ButtonLoadGame>("bt_loadgame", 140, 500, 200, 60);
			Button<ButtonJapanese>("bt_japanese", 100, 600, 120, 50);
			Button<ButtonEnglish>("bt_english", 260, 600, 120, 50);
			Button<ButtonOtherApps>("bt_otherapps", 140, 700, 200, 50);
		});

		Engine.AddScene("Select", () =>
		{
			Camera();
			Obj("Select", 0, 0, 0).AddComponent<Select>().prefab = stageIcon;
			Button<ButtonPrev>("bt_prev", 20, 700, 120, 60);
			Button<ButtoNext>("bt_next", 340, 700, 120, 60);
		});

		Engine.AddScene("Loading", () =>
		{
			Camera();
			Loading loading = Obj("Loading", 0, 0, 0).AddComponent<Loading>();
			loading.stageComplete = stageComplete;
			loading.blackFill = blackFill;
			Obj("indooors", 140, 300, -1, 200, 200).AddComponent<OpenIndooors>();
		});

		Engine.AddScene("GamePlay", () =>
		{
			// GamePlay lives on the camera object, so Camera() must come first in this scene.
			GamePlay play = Camera().AddComponent<GamePlay>();
			play.prefab = line;
			play.background = Obj("background", 0, 0, 0);
			play.background.AddComponent<SpriteRenderer>();
			// The background has a renderer with no sprite and is scaled 100 times in x and y.
			play.background.transform.localScale = new Vector3(100f, 100f, 1f);
			// At z -0.5, this layer sits in front of the background at 0 and behind the item boxes
			// and buttons at -1 and nearer.
			play.bg_black = Obj("bg_black", 0, 0, -0.5f, 480, 800);
			play.bg_clear = resultPage;
			play.explain = exPage;
			play.bg_continue = continuePage;
			// There are 31 item box sprites, itembox0 to itembox30. Index 0 serves as the empty
			// box.
			play.ItemBoxTex = Blanks("itembox", 31, 96, 80);
			play.blankItemBox = play.ItemBoxTex[0];
			play.ItemBox = new GameObject[G.MAXITEMBOX];
			for (int i = 0; i < G.MAXITEMBOX; i++)
			{
				// The boxes are placed at x = 96 * i, that is 0, 96, 192, 288 and 384. Five
				// 96-wide boxes fill the 480 width, in a row from y 720 to 800.
				play.ItemBox[i] = Obj("item" + (i + 1), 96 * i, 720, -1, 96, 80, true);
				// This swaps each box's own "itemN" blank for the shared empty sprite, so every
				// box starts out showing itembox0.
				play.ItemBox[i].GetComponent<SpriteRenderer>().sprite = play.blankItemBox;
			}
			// Each box gets its own script class, from ButtonItem to ButtonItem5, and all of them
			// open the same popup prefab. This requires at least five boxes.
			play.ItemBox[0].AddComponent<ButtonItem>().pop = popupItem;
			play.ItemBox[1].AddComponent<ButtonItem2>().pop = popupItem;
			play.ItemBox[2].AddComponent<ButtonItem3>().pop = popupItem;
			play.ItemBox[3].AddComponent<ButtonItem4>().pop = popupItem;
			play.ItemBox[4].AddComponent<ButtonItem5>().pop = popupItem;
			// The parent sits at z -1, so its child buttons end up at world z -1.1.
			GameObject behind = Obj("behind", 0, 0, -1);
			behind.AddComponent<GamePlayBehind>();
			Button<Hint>("bt_hint", 120, 2, 110, 44, behind).sp = Blanks("bt_hint_", 2, 110, 44);
			Button<StageSelect>("bt_select", 0, 2, 110, 44, behind).sp = Blanks("bt_select_", 2, 110, 44);
			Button<PopupHint>("bt_ticket", 240, 2, 110, 44, behind);
			Button<OtherApps>("bt_apps", 360, 2, 110, 44, behind).sp = Blanks("bt_apps_", 2, 110, 44);
			// Enumerating the transform visits only its direct children: the four buttons just
			// added. This loop must therefore come after them.
			foreach (Transform child in behind.transform) child.tag = "StageButton";
			// At z -1.5, the chip counter is the nearest object to the camera in this scene.
			GameObject chip = Obj("chip", 300, 10, -1.5f);
			chip.AddComponent<TextMesh>();
			chip.AddComponent<ChipDisplay>();
		});
	}
}
