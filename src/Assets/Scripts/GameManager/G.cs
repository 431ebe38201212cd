/*
 * Shared static state for the whole game: stage progress, flags, the language choice, and
 * per-stage texts indexed directly by stage number. It also holds the input helpers. InputSlide
 * and InputAccel sample the touch and the accelerometer into dx, dy and gx, gy, gz, which other
 * code then reads. InputSlide keeps the last touch position between calls, so it gives per-frame
 * movement only when called every frame. JudgeHit, R and newStyle turn touches and the 480 x 800
 * design space into hits, pixels and font sizes.
 */
using UnityEngine;

// ゲーム全体で共有する値と入力の処理
public class G
{
	public const int MAXSTAGE = 48;
	public const int MAXITEMBOX = 5;

	//--------進行--------
	public static int stage;
	public static int clearStage;
	public static int playingBGM;
	public static int initFinishedPrefab;
	public static string[] wwwText = new string[0];		// ステージファイルの行
	public static int[] itembox = new int[MAXITEMBOX];
	public static int itemSelect;						// 選択中のアイテム枠 1..5、0 は無し
	public static int commonFlag;						// 共通フラグ（ビット）
	public static int[] animeDB = new int[1000];		// 行番号ごとの表示中の画像
	public static Sprite[] sprites = new Sprite[0];
	public static int slidingNum = -1;					// スライド中の行番号
	public static int lockImageID32, lockImageID33;

	//--------ステージ選択の隠しコマンド（0 が前へ、1 が次へ）--------
	public static int selectCnt;
	public static int[] selectSecret = { 0, 0, 1, 1, 0, 1, 0, 1, 1, 1, 0, 0 };

	//--------言語--------
	public static bool isJapanese = true;
	public static bool isEnglish;
	public static bool isPekin;

	//--------状態--------
	public static bool isAndroid;
	public static bool isAndroidAd, isUnlockHint, isTestMode, isTitleInit, isDestroyTitle, isAdmobShowing;
	public static bool isTapjoyShowing, isGetPointTapjoy, isIndooorsShow, isLoadedStage;
	public static bool isGameStart, isBackPause, isExplain, isExplained, isResult, isContinue, isNextStage;
	public static bool isHint, isPushHintAnswer, isShowHint, isShowAnswer, isHT, isFade, isFlagSound, inputTrigger;

	public static string reviewURL = "http://studio-apps.example/app_link/review_horrortower.php";

	//--------テキスト（添字はステージ番号、\ は改行。2 は英語、3 は北京語の枠で英語が入る）--------
	public static string[] storyText = Texts(
		"目が覚めると、見知らぬ塔の一室にいた。\\扉には鍵がかかっている。\\ここから出なければ……。",
		"カチ、カチ、と時計の音が近づいてくる。\\時間がない。",
		"さらに上の階へ……。");
	public static string[] storyText2 = Texts(
		"I woke up in a room of a strange tower.\\The door is locked.\\I have to get out of here...",
		"Tick, tock... the clock is coming closer.\\There is no time.",
		"Further up the tower...");
	/// <summary>
	/// This shares storyText2's array instead of copying it. A write through either field is seen
	/// through both, and the same holds for the other "3" arrays.
	/// </summary>
	public static string[] storyText3 = storyText2;
	public static string[] hintText = Texts(
		"箱を何度か叩いてみよう。\\手に入れた物は、選んでから使う。",
		"蓋は上へ、取っ手は横へ。\\最後は端末を傾けてみよう。",
		"目立つ物をタップしよう。");
	public static string[] hintText2 = Texts(
		"Knock on the box a few times.\\Select what you find, then use it.",
		"The lid goes up, the handle sideways.\\Then tilt your phone.",
		"Tap the thing that stands out.");
	public static string[] hintText3 = hintText2;
	public static string[] answerText = Texts(
		"1. 箱を3回タップして鍵を手に入れる。\\2. 鍵の枠を選んで錠をタップする。\\3. カーテンを横へスライドする。\\4. スイッチを押すと明かりがつき、扉が開く。\\5. 扉をタップして脱出。",
		"1. 蓋を上へスライドする。\\2. 取っ手を右へ引きずる。\\3. 端末を手前に傾けて時計を止める。\\4. 現れた出口をタップ。\\時計が鳴る前に（20秒）！",
		"画面の中の物をタップすると脱出できる。");
	public static string[] answerText2 = Texts(
		"1. Tap the box three times to get the key.\\2. Select the key's slot and tap the lock.\\3. Slide the curtain sideways.\\4. Press the switch: the lamp lights and the door opens.\\5. Tap the door to escape.",
		"1. Slide the lid up.\\2. Drag the handle to the right.\\3. Tilt your phone towards you to stop the clock.\\4. Tap the exit that appears.\\All before the clock rings (20 seconds)!",
		"Tap the object on the screen to escape.");
	public static string[] answerText3 = answerText2;

	// ステージ 1、2 とそれ以降の共通テキスト（0 は使わない）
	static string[] Texts(string stage1, string stage2, string others)
	{
		// The array has MAXSTAGE + 1 = 49 slots, so a stage number is the index itself. Stages 3
		// to 48 all hold the same string.
		string[] texts = new string[MAXSTAGE + 1];
		texts[0] = string.Empty;
		texts[1] = stage1;
		texts[2] = stage2;
		for (int i = 3; i <= MAXSTAGE; i++)
		{
			texts[i] = others;
		}
		return texts;
	}

	//--------入力--------
	public static float dx, dy;			// 前のフレームからのタッチの移動（画面のピクセル）
	public static float gx, gy, gz;		// 加速度計
	static Vector3 lastTouch;

	public static bool TouchBegan()
	{
		return Input.GetMouseButtonDown(0);
	}

	public static bool TouchEnded()
	{
		return Input.GetMouseButtonUp(0);
	}

	// 押している間だけ前のフレームからの移動量、それ以外は 0
	public static void InputSlide()
	{
		// The frame a touch begins is excluded. Without that, dx and dy would jump from wherever
		// the previous touch ended.
		if (Input.GetMouseButton(0) && !Input.GetMouseButtonDown(0))
		{
			dx = Input.mousePosition.x - lastTouch.x;
			dy = Input.mousePosition.y - lastTouch.y;
		}
		else
		{
			dx = 0f;
			dy = 0f;
		}
		// This is updated on every call, pressed or not, so the next call measures from this
		// frame.
		lastTouch = Input.mousePosition;
	}

	public static void InputAccel()
	{
		gx = Input.acceleration.x;
		gy = Input.acceleration.y;
		gz = Input.acceleration.z;
	}

	// flag の軸（1 x、2 y、4 z）すべてで、加速度計が同じ向きにその値まで届いたか
	public static bool isInputGravity(float x, float y, float z, int flag)
	{
		// An axis whose bit is clear passes, so flag 0 is always true. For example, flag 5 checks
		// only gx and gz.
		return ((flag & 1) == 0 || Reached(gx, x)) && ((flag & 2) == 0 || Reached(gy, y)) && ((flag & 4) == 0 || Reached(gz, z));
	}

	static bool Reached(float g, float v)
	{
		// The sign of v picks the direction. v = -0.5 needs g <= -0.5, while v = 0 accepts any g
		// >= 0.
		return v >= 0f ? g >= v : g <= v;
	}

	// タッチが始まったフレームだけ、その点のいちばん手前のコライダー
	public static RaycastHit2D JudgeHit()
	{
		if (!TouchBegan())
		{
			// A default RaycastHit2D has no collider, which callers can test to mean "no hit".
			return new RaycastHit2D();
		}
		// A zero direction turns the cast into a point query at the touch.
		return Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
	}

	// 480 x 800 の設計座標の矩形をカメラのピクセルへ
	public static Rect R(float x, float y, float w, float h, Camera cam)
	{
		// For example, on a 960 x 1600 camera, sx = sy = 2, so R(140, 420, 200, 60) gives (280,
		// 840, 400, 120).
		float sx = cam.pixelWidth / 480f;
		float sy = cam.pixelHeight / 800f;
		return new Rect(x * sx, y * sy, w * sx, h * sy);
	}

	public static GUIStyle newStyle(int size, Color color)
	{
		GUIStyle style = new GUIStyle();
		style.wordWrap = true;
		// This is integer arithmetic, multiplied before dividing. For example, size 20 at width
		// 720 gives 14400 / 480 = 30. A remainder is dropped.
		style.fontSize = size * Screen.width / 480;
		style.normal.textColor = color;
		return style;
	}
}
