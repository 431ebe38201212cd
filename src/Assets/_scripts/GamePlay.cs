/*
 * Runs one stage scene: Init resets the shared G flags, loads the background and item boxes from
 * the server text in G.wwwText, optionally shows a story panel, then MakeObject downloads any
 * missing images and spawns one prefab per data row. Update then drives the frame loop. It sends
 * the player to the Title scene on a server error or Escape, shows the clear or continue overlays
 * when the G flags ask for them, refreshes the item-box sprites and forwards touches to whatever
 * collider is hit. OnGUI draws the hint and answer text.
 */
using UnityEngine;
using System.Collections;
using System.Text.RegularExpressions;

public class GamePlay : MonoBehaviour
{

	public GameObject prefab, bg_black, background, bg_clear, explain, bg_continue, AdSelectPage;
	public Sprite[] ItemBoxTex = new Sprite[31];
	public Sprite blankItemBox;
	/// <summary>
	/// One slot per item box; Awake caches each slot's SpriteRenderer, so every entry must be
	/// assigned in the inspector.
	/// </summary>
	public GameObject[] ItemBox = new GameObject[G.MAXITEMBOX];
	public GUISkin skin, resultSkin, endingSkin;

	int pastStage;
	SpriteRenderer[] srItemBox = new SpriteRenderer[G.MAXITEMBOX];
	/// <summary>
	/// Last item id drawn in each slot; starts at 0, so a slot whose id stays 0 keeps its initial
	/// sprite.
	/// </summary>
	int[] pastItemBox = new int[G.MAXITEMBOX];

	string hintText = string.Empty;
	string answerText = string.Empty;
	string storyText = string.Empty;
	Vector2 scrollPosition;
	int cntNewLine;

	GUIStyle style;
	GUIStyleState styleState;

	bool isContinueInit;

	int bg_gameplay;
	public GameObject exp;
	
	void Start ()
	{
		StartCoroutine(Init());
	
	}

	/// <summary>
	/// Static, so the count of clears and continues carries across scene loads; an interstitial is
	/// shown on every second one.
	/// </summary>
	private static int adCount2 = 0;
	IEnumerator Init ()
	{
		ServerManager.ins.ErrorClear();
		style = new GUIStyle();
		style.wordWrap = true;
		styleState = new GUIStyleState();
		
		G.isHint = false;
		G.inputTrigger = false;
		G.itemSelect = 0;
		G.commonFlag = 0;
		G.isFade = false;
		G.isFlagSound = false;
		G.isNextStage = false;
		G.isHint = false;
		G.isBackPause = false;
		G.isShowHint = false;
		G.isShowAnswer = false;
		G.isHT = false;
		G.isResult = false;
		G.isExplain = false;
		G.isExplained = false;
		G.lockImageID32 = 0;
		G.lockImageID33 = 0;
		G.isGameStart = false;
		isContinueInit = false;
		G.isTapjoyShowing = false;
		G.isGetPointTapjoy = false;

		G.isGameStart = true;
		G.isContinue = false;

		hintText = string.Empty;
		answerText = string.Empty;
		storyText = string.Empty;
		scrollPosition = Vector2.zero;

		SoundManager.Instance.StopSE();
		if (G.playingBGM != 2)
		{
			G.playingBGM = 2;
			SoundManager.Instance.StopBGM();
			SoundManager.Instance.PlayBGM(G.playingBGM);
		}

		
		// Scales the font to screen width against a 1080 base, e.g. 540 px wide gives 48*540/1080
		// = 24.
		style.fontSize = 48*Screen.width/1080;
		style.normal = styleState;

		InitLoadSprite ();

		if ( G.wwwText.Length <= 2 ) {
			yield break;
		}
		
		{
			string[] s=G.wwwText[1].Split(',');
			
			for(int i=0;i<G.MAXITEMBOX;i++){
				// The first G.MAXITEMBOX comma fields are the starting item ids.
				G.itembox[i]=int.Parse(s[i]);
			}
			
			bg_gameplay = int.Parse(s[5]);
			bool isStoryBG = false;

			StartCoroutine ( LoadBG() );
			
			// G.isContinue was set false a few lines above, so this branch is always taken.
			if ( G.isContinue == false ) {
				if ( s.Length >= 6 ) {
					// A seventh field containing a digit selects a story background and turns on
					// the story panel.
					if ( s.Length > 6 && Regex.IsMatch(s[6], @"\d") ) {
						isStoryBG = true;
						
						this.explain.GetComponent<Transform>().FindChild("bg_story").gameObject.GetComponent<SpriteRenderer>().sprite
							= Resources.Load<Sprite>("bg_story"+int.Parse(s[6]));
					}
				} else {
					this.explain.GetComponent<Transform>().FindChild("bg_story").gameObject.GetComponent<SpriteRenderer>().sprite
						= Resources.Load<Sprite>("bg_story"+int.Parse(s[6]));
				}
			}
			
			if ( isStoryBG ) {
				G.isExplain = true;
				G.isBackPause = true;
				Instantiate(explain, new Vector3(0,0,-9.5f), Quaternion.identity);
				string tmp = string.Empty;

				#region 스토리텍스트
				// Turns the stage's story text into display text: a backslash becomes a line break
				// and resets the counter, and a break is also inserted each time the counter
				// reaches 20.
				cntNewLine = 0;
				scrollPosition.y = 0; //여기서 초기화를-
				// Each language flag is checked in turn, so if several are set the last match
				// wins.
				if(G.isJapanese) tmp=G.storyText[G.stage];
				if(G.isEnglish) tmp=G.storyText2[G.stage];
				if(G.isPekin) tmp=G.storyText3[G.stage];
				
				for(int i=0; i< tmp.Length; i++){
					if(tmp.Substring(i,1)=="\\"){
						storyText+="\n";
						cntNewLine=0;
					}
					else{
						storyText+=tmp.Substring(i,1);}
					
					if(cntNewLine==20){
						storyText+="\n";
						cntNewLine=0;
					}
					cntNewLine++;
				}
				
				GameObject.Find("story_text").GetComponent<TextMesh>().text = storyText;
				#endregion
			}
			
			// Waits until all rows are spawned, so Init finishes only after the scene objects
			// exist.
			yield return StartCoroutine ( MakeObject() );

		}

	}
	
	IEnumerator LoadBG() {
		
		// The background is fetched by name from the server's "Img" store before it is assigned,
		// e.g. id 3 gives "bg3.jpg".
		string key = "bg"+bg_gameplay+".jpg";
		
		yield return StartCoroutine ( ServerManager.ins.Load("Img", key, string.Empty ) );
		
		background.GetComponent<SpriteRenderer>().sprite = ServerManager.ins.GetImg(key);
	}
	
	IEnumerator MakeObject () {

		// The indicator doubles as a timeout marker with its time set to 10; if it is gone when a
		// download returns, the load is treated as failed.
		GameObject indi = (GameObject) Instantiate(Resources.Load("Prefabs/Indicator"));

		indi.GetComponent<IndicatorAutoDestroy>().time = 10f;

		// Only columns 0 and 17 of a row can name a server image; ids of 500 or more that are not
		// yet loaded are fetched as "common<id>.png".
		int[] mapping = {0, 17};
		int len = G.wwwText.Length;
		string [][] s = new string[len][];

		for(int i=2; i< len; i++){
			s[i]=G.wwwText[i].Split(',');

			foreach ( int tmp in mapping ) {


				if ( s[i].Length <= tmp ) continue;
				if (!Regex.IsMatch(s[i][tmp], @"\d") ) continue;


				int id = 999;
				if ( !int.TryParse(s[i][tmp], out id) ) continue;
				if ( id >= 500 && id != 999 && ServerManager.ins.IsAlready("Img", "common"+id+".png") == false ) {
					yield return StartCoroutine( ServerManager.ins.Load("Img", "common"+id+".png", string.Empty ) );
					if ( indi == null ) {
						// Recovery path: the current ServerManager is cleared and cancelled, a
						// fresh one is created from the prefab, and the player is sent back to
						// Title.
						ServerManager.ins.ErrorClear();
						ServerManager.ins.Cancel();
						GameObject sm = (GameObject) Instantiate(Resources.Load("Prefabs/ServerManager"));
						sm.name = "ServerManager";
						DialogManager.Instance.ShowSubmitDialog("Because the server error has occurred,\nthe game will transition to the title screen .\nサーバーエラーが発生したため、\nゲームはタイトル画面に遷移します。", (bool isRes) => {
							// nothing to do.
						});
						PlayerPrefs.SetInt("ad_tmp_stage", -1);
						Application.LoadLevel("Title");
						yield break;
					}
				}

			}
		}
		

		for(int i=2; i< G.wwwText.Length; i++){
			// Each row becomes its own object named after its line index, and GeneralObject
			// receives the row's fields.
			GameObject instant = Instantiate(prefab, Vector3.zero, Quaternion.identity) as GameObject;
			instant.gameObject.name = "line_"+i;
			GeneralObject instantScript = instant.GetComponent<GeneralObject>();
			instantScript.SetState(s[i], i);
		}

		Destroy(indi);
	}

	void Awake ()
	{

		// Dims the black overlay to 80% opacity.
		bg_black.GetComponent<SpriteRenderer>().color = new Color(1,1,1,0.8f);
		
		for(int i=0;i<G.MAXITEMBOX;i++){
			pastItemBox[i]=0;
			srItemBox[i]=ItemBox[i].GetComponent<SpriteRenderer>();
		}


	}
	
	private void notify(){
		
		// Only stage 7 sends a notification.
		switch(G.stage){
		case 7:
			UnityPlugin.ins.NotifyPid("2", "7");
			break;
		}
	}
	
	void Update () {

		// Checked every frame, so an error raised by any load in this scene ends the stage.
		if ( ServerManager.ins.IsError() ) {
			DialogManager.Instance.ShowSubmitDialog("Because the server error has occurred,\nthe game will transition to the title screen .\nサーバーエラーが発生したため、\nゲームはタイトル画面に遷移します。", (bool isRes) => {
				// nothing to do.
			});
			ServerManager.ins.ErrorClear();
			PlayerPrefs.SetInt("ad_tmp_stage", -1);
			Application.LoadLevel("Title");
		}

		if(Input.GetKey(KeyCode.Escape) && G.isAdmobShowing == false){
			PlayerPrefs.SetInt("ad_tmp_stage", -1);
			Application.LoadLevel("Title");
		}

		if(G.isExplain==false){
			if(G.isExplained){
				G.isGameStart = true;
				G.isExplained= false;
				MakeObject();
			}
			
			if(G.isNextStage){
				G.isIndooorsShow = false;
				G.isResult = true;
				G.isNextStage = false;
				G.isGameStart = false;
				Instantiate(bg_clear, new Vector3(0, 0, -9.7f), Quaternion.identity);
				Debug.Log("Clear!!"+G.stage);
				
				notify();

				// Past the last stage, the stage number is pushed one beyond G.MAXSTAGE.
				if(G.stage == G.MAXSTAGE) G.stage++;

				SoundManager.Instance.StopSE();
				SoundManager.Instance.PlaySE(37);

				adCount2++;
				if(adCount2 >= 2){
					iAD.instance.interstitial();
					adCount2=0;
				}
			}else if(G.isContinue){

				// isContinueInit makes the continue overlay appear only once while G.isContinue
				// stays set.
				if(isContinueInit == false){
					isContinueInit = true;
					Instantiate(bg_continue, new Vector3(0, 0, -9.7f), Quaternion.identity);
					adCount2++;
					if(adCount2 >= 2){
						iAD.instance.interstitial();
						adCount2=0;
					}
				}
				
				G.isIndooorsShow = false;

			}
		
			// G.itemSelect is 1-based while the arrays are 0-based, hence i runs from 1 and s =
			// i-1; the sprite is swapped only when a slot's id changes.
			for(int i=1;i<G.MAXITEMBOX+1;i++){
				int s = i-1;
				if(pastItemBox[s]!=G.itembox[s]){
					pastItemBox[s]=G.itembox[s];
					srItemBox[s].sprite=ItemBoxTex[G.itembox[s]];
				}
				if(G.itembox[s]>0)
				{
					// Only the selected, non-empty slot is shown at full brightness; all others
					// are grey.
					if(G.itemSelect==i)srItemBox[s].color	=new Color(1,1,1,1);
					else srItemBox[s].color = new Color(0.5f, 0.5f, 0.5f, 1);
					
				}else{
					srItemBox[s].color  =new Color(0.5f, 0.5f, 0.5f, 1);
				}
			}
		}
		
		G.InputAccel();//加速度計加算
		G.InputSlide();//スワイプ処理
		
		if(G.TouchBegan()){
			RaycastHit2D hit=G.JudgeHit();
			// Any hit collider receives a "HitRoutine" message.
			if(hit)hit.collider.gameObject.SendMessage("HitRoutine");
		}
	}

	void OnGUI(){

		if (G.isShowHint) {
			// The hint is built once and cached until Init clears hintText again.
			if (hintText == string.Empty) {
				string tmp = string.Empty;
				if(G.isJapanese) tmp=G.hintText[G.stage];
				if(G.isEnglish) tmp=G.hintText2[G.stage];
				if(G.isPekin) tmp=G.hintText3[G.stage];
				
				for(int i=0; i< tmp.Length; i++){
					if(tmp.Substring(i,1)=="\\")hintText+="\n";
					else hintText+=tmp.Substring(i,1);
				}
			}

			GUI.Label (G.R(110, 300, 336, 566,camera), hintText, G.newStyle(22,Color.black));
		}

		if (G.isShowAnswer) {
			// The answer scroll grows by G.dy each frame but by no more than 2.
			if(G.dy>2){
				scrollPosition.y+=2;
			}else{
				scrollPosition.y+=G.dy;
			}

			if (answerText == string.Empty) {
				cntNewLine=0;
				// Building the answer text resets the scroll, so a new answer starts at the top;
				// here cntNewLine counts backslash breaks instead of wrapping.
				scrollPosition.y = 0; //여기서 초기화를-
				string tmp = string.Empty;
				if(G.isJapanese) tmp=G.answerText[G.stage];
				if(G.isEnglish) tmp=G.answerText2[G.stage];
				if(G.isPekin) tmp=G.answerText3[G.stage];
				
				for(int i=0; i< tmp.Length; i++){
					if(tmp.Substring(i,1)=="\\"){
						answerText+="\n";
						cntNewLine++;
					}
					else{
						answerText+=tmp.Substring(i,1);}
					
						
				}
			}

			GUI.Label (G.R(24, 100, 428, 800,camera), answerText, G.newStyle(22,Color.white));
		}
	}

	void InitLoadSprite () {

		int num = 1; // 일반 이미지
		// Picks a sprite set by stage range: 1 to 20 use mapping_1, 21 to 40 mapping_2, 41 to 60
		// mapping_3 and above 60 mapping_4, e.g. stage 45 loads mapping_3.
		if ( G.stage > 60 ) {
			num = 4; // 교다이
		} else if ( G.stage > 40 ) {
			num = 3; // 라쿠스이
		} else if ( G.stage > 20 ) {
			num = 2; // 임간학교
		}

		// pastStage starts at 0, so the first call always loads; later calls reload only when the
		// set changes.
		if ( pastStage == num ) return;
		pastStage = num; 
		G.sprites = Resources.LoadAll<Sprite>( "mapping_"+num );
	}

}
