/*
 * Drives one scripted object from a row of string fields. SetState copies the row into state and
 * parses its animation mapping, position, solidity, hit mode and gravity vector; SetStateMini
 * applies a short five-field row of mapping, column, row, depth and solidity. Once updating is
 * enabled and the game is not paused, each Update clamps x, runs ConditionBeforeHitJudge, and then
 * runs the timer, gravity and slide routines, any of which can raise isChangeState. ChangeState
 * then applies item, common-flag and end-of-state effects, and advances this object, a child and
 * linked objects through SetStateMini. The public HitRoutine starts touch counting or a slide, and
 * ResetCollider swaps the sprite and rebuilds the BoxCollider2D.
 */
using UnityEngine;
using System.Collections;

public class GeneralObject: MonoBehaviour {

	private SpriteRenderer sr;						//ミニブロック画像
	private Transform tf;
	private bool isUpdate;							//update呼ぶかどうか
	private bool isUseItem;							//アイテム使うかどうか

    /// <summary>
    /// Column layout as read below: 5 hit mode, 6 its parameter (seconds, touch count, slide
    /// distance or gravity vector), 7 required item, 8 required common flags, 9 flags to add, 10
    /// end routine or reward item, 11-15 own next mini state, 16 child line, 17-21 child mini
    /// state, 22 linked count, then groups of six from 23.
    /// </summary>
    private string[] state;                         //自分の状態（変化前のやつ見ないとまずい
                                                    //もとのデータをみてはいけない。
													// 弄られると消えるから

	public bool isConcreate;
	/// <summary>
	/// Line number passed to SetState/SetStateMini; it is the key into G.animeDB, the value
	/// compared with G.slidingNum, and what SoundConfig matches on.
	/// </summary>
	private int myname;								//自分の名前
	private int touchCnt;							//タッチ回数
	/// <summary>
	/// Bits as used by SlideRoutine: 1 means a touch armed the slide, 2 horizontal, 4 follows the
	/// finger, 8 first slide. Values above 1000 select gravity mode, and values of 2000 or more
	/// also move the object.
	/// </summary>
	private int hitType;							//どのような当たり判定かのフラグ
	/// <summary>
	/// Sum of G.dx over horizontal slide frames, compared with state[6]; reset whenever the slide
	/// ends or completes.
	/// </summary>
	private float slideDx;							//スライドでどのくらい動かしたか
	private float timer;							//タイマー
	private bool isTimer;							//タイマー使うかどうか
	/// <summary>
	/// Recomputed at the start of each Update; HitRoutine runs between frames, so it sees the
	/// previous frame's judgement.
	/// </summary>
	private bool isHitJudge;
	private bool isChangeState;						//stateの変化するか否か
	private int animeCnt;							//アニメの番号どこまで行ったか
	/// <summary>
	/// Last frame index handed to ResetCollider, so a new coroutine starts only when the index
	/// actually changes.
	/// </summary>
	private int animeCntPast;
	private float animeTimer;						//アニメのタイマー
	private float animeSpeed;						//アニメの早さ

	/// <summary>
	/// Hit-mode value with its 1000 or 2000 offset removed, passed to G.isInputGravity.
	/// </summary>
	private int judgeGravityFlag;
	/// <summary>
	/// Parsed from the pipe-separated state[6] in gravity mode; a positive component selects an
	/// axis that G.gx/gy/gz moves along.
	/// </summary>
	private float[] judgeVec = new float[3];		//判定vector
	
	public bool isDeleteItem;						//アイテムを消すかどうか
	public int debugAnimeID;
	/// <summary>
	/// Frame mapping IDs; when three or more are given, the last entry is the speed and not a
	/// frame.
	/// </summary>
	private int[] animetions = new int[1];			//アニメーション行列
	
	/// <summary>
	/// Only caches components and zeroes fields; Update stays idle until SetState or SetStateMini
	/// sets isUpdate.
	/// </summary>
	void Awake(){
		sr = GetComponent <SpriteRenderer>(); 
		tf = GetComponent <Transform>(); 
		state = new string[1];
		
		//--------初期化--------

		myname = 0;
		touchCnt = 0;
		hitType = 0;
		slideDx = 0.0f;
		isConcreate = false;
		isUpdate = false;
		isUseItem = false;
		isTimer = false;
		isHitJudge = false;
		isChangeState = false;
		isDeleteItem = false;
		timer = 0.0f;
		animeTimer = 0.0f;
		animeSpeed = 0.0f;
		animeCnt = 0;
		animeCntPast = 0;
	}

	void Update () {
		
		// Global pause, result and continue screens freeze every object before any movement or
		// judgement.
		if(G.isBackPause || G.isResult || G.isContinue)return;		//止まり判定		
		if(!isUpdate)return;										//アップデートしなくて良い

		//--------場外制御--------

		float tx = tf.position.x;

		float ty = tf.position.y;
		// Keeps x within 0 to 480; y and z are never clamped.
		if(tx < 0f)tx = 0f;
		if(tx > 480f)tx = 480f;														//場外制御
		tf.position = new Vector3(tx, ty, tf.position.z) ;

		//--------hit判定--------

		isHitJudge = ConditionBeforeHitJudge();
		TimerRoutine();					//isHitJudgeのあと
		GravityRoutine();				//不思議な磁力とか
		SlideRoutine();					//スライド判定
									
		//--------ミニキャラの処理--------

		if(isChangeState){
			ChangeState();
			isChangeState = false;
		}

		//--------アニメーション処理--------
		AnimeRoutine();

	}

	//--------アニメーション処理--------

	void AnimeRoutine(){

		//--------アニメーションするインターバル判定--------	
		animeTimer += Time.deltaTime;
		// animeSpeed is 0.01 times the last mapping entry, e.g. 10 gives a frame every 0.1 s.
		if( animeTimer > animeSpeed){

			animeTimer = 0.0f;
			animeCnt++;
			// Wraps before the last index because that slot holds the speed. With {3,4,5,10} the
			// counter runs 1,2,0,… showing frames 4,5,3; with a single entry it stays at 0 and
			// nothing starts here.
			if(animeCnt >= animetions.Length - 1){animeCnt = 0;}

	        if(animeCntPast!=animeCnt){

				animeCntPast = animeCnt;
	        	StartCoroutine (ResetCollider(animetions[animeCnt]));	
	        }
		}
	}

	/// <summary>
	/// --------Hit判定前処理--------
	/// 進行を止めるいろいろの判定を行う
	/// 途中いろいろ状態変化の処理も呼ぶので　処理に気をつける
	/// <returns>trueでhitそのた操作をいろいろしてよい　false でhit判定しない、できない</returns>
	/// </summary>

	bool ConditionBeforeHitJudge(){

		// Objects that SetConcreate did not make solid never accept input.
		if(!isConcreate)return false;
		
		//--------アイテムごとのフラグが違うかどうか--------

		if( state.Length > 7 && int.Parse(state[7]) != 0) {
			if(G.itemSelect == 0)return false;
			if(int.Parse(state[7]) != G.itembox[G.itemSelect-1])return false;

			isUseItem = true;
		}

		//--------共通フラグが違うかどうか--------
		
		if(state.Length > 8){

			int flag = int.Parse(state[8]);
			if(flag>0){
				// Every bit of the flag must already be set, e.g. flag 6 needs both 2 and 4 in
				// G.commonFlag.
				if((G.commonFlag & flag) != flag ) return false;		//条件共通フラグをチェック
				if(myname <= 0 )return false;								//つられたオブジェクトは消えたあとの処理しないように
			}
		}	
		//--------イベント発火前のステートか否か--------
		//--------ステートダウンキャスト--------
		
		if(state.Length > 5 && state[5] != string.Empty && int.Parse(state[5]) == 128){
			isTimer = true;
		}
		
		//--------アイテムを使ったかどうか--------
		
		if(state.Length>10 && int.Parse(state[10]) > 0 && int.Parse(state[10]) < 100){
			int j;
			for(j=0;j<G.MAXITEMBOX;j++){
				if(G.itembox[j]==0)break;
			}
			if(j==G.MAXITEMBOX)return false;
		}
		
		return true;			//引っかからなかったらセーフ
	}

	//--------タイマー--------

	void TimerRoutine(){

		// The timer only counts across consecutive passing frames; any failing frame restarts it.
		if(!isHitJudge){					//ヒットしていないフレームはタイマー初期化
			timer = 0.0f; return;
		}
		if(!isTimer)return;

		timer += Time.deltaTime;

		// state[6] is in seconds, e.g. "2.5" changes state after more than 2.5 s of continuous
		// passing frames.
		if( timer > float.Parse(state[6]) ) {
			isChangeState = true;
			timer = 0.0f;
		}
	}

	//--------重力--------

	void GravityRoutine(){
			
		if(!isHitJudge)return;
		// Gravity applies only to hit-mode values above 1000, which SetState stores directly in
		// hitType.
		if(hitType <= 1000)return;
			
		// G.isInputGravity decides from the vector and flag whether the gravity input completes
		// the state.
		if(G.isInputGravity(judgeVec[0], judgeVec[1], judgeVec[2], judgeGravityFlag)){
			isChangeState = true;
		}

		// Each positive vector component moves the object by the matching G gravity value on every
		// passing frame.
		if(hitType >= 2000)
		{	//影響を無視して重力の方向で動く
			float dx = judgeVec[0] > 0 ? G.gx : 0; 
			float dy = judgeVec[1] > 0 ? G.gy : 0; 
			float dz = judgeVec[2] > 0 ? G.gz : 0; 
			tf.position = new Vector3(tf.position.x + dx, tf.position.y + dy, tf.position.z + dz) ;
		}
			
		// Dropping hitType to 0 stops both the gravity check and the movement after the change.
		if(isChangeState)hitType = 0;
	}

		

	//--------スライド--------

	void SlideRoutine(){
		
		if(!isHitJudge)return;							//カンタンな条件
		if(hitType == 1)return;							//ヒットしたけどスライドなし
		if((hitType & 1) != 1)return;					//スライドじゃない
		// Values 17 to 31 and above 48 are excluded from sliding.
		if(hitType > 16 && hitType < 32 || hitType > 48) return;			//初めにタッチしたオブジェクトじゃない
		// Only the object that HitRoutine stored in G.slidingNum reacts to drag input.
		if(G.slidingNum != myname) return;								//同じじゃないとダメ
		
		if(G.TouchEnded() && (int.Parse(state[5]) & 4) != 4 )			//リリースしたら判定取り消し 4 はスライドの最後にしか判定チェックしないよ
		{
			// Clears only bit 1 and frees G.slidingNum, so the next slide needs a fresh touch; the
			// other bits are kept.
			hitType = hitType - (hitType & 1);							//SLIDEのフラグ下げる
			slideDx = 0.0f;												//スライドでどれくらい動いわかってきたかの変数０にして
			G.slidingNum = -1;
			return;
		}
		
		float dx = 0.0f; float dy = 0.0f;	
		// A first slide takes both axes, horizontal mode accumulates x, and any other mode uses y
		// only.
		if ( (hitType & 8)  == 8 ) {									//一番最初のスライドの時
			dx = G.dx; dy = G.dy;										//横と縦の値に決める
		}else if( (hitType & 2) == 2 ){                             // ２回目以降のスライドで
			slideDx += G.dx; 											// これまで動いた横の距離を足して行く
			dx = G.dx; dy = 0.0f;										// 次動く距離を決める
		}else{
			dy = G.dy; dx = 0.0f;										// 同様だが縦スクロール
		}

		// Bit 4 moves the object by a tenth of the drag delta.
		if((hitType & 4)==4){											// ４はスライドしたら動く
			tf.position=new Vector3(tf.position.x + 0.1f * dx,tf.position.y + 0.1f * dy,tf.position.z);
		}
		
		if( (hitType & 8) == 8 ){											//始めのスライドだったら判定しない（横が0だから）
			return;
		}

		// Horizontal mode tests the accumulated slideDx, while vertical mode tests only this
		// frame's G.dy. With state[6] "-30", horizontal completes once slideDx drops below -30.
		if( (hitType & 2) == 2 ){										// ２は横スクロールの判定
		
			float dis = float.Parse(state[6]);
			
			if(dis > 0.0f && slideDx > dis){ isChangeState = true; }		//横スライド距離超えた
			if(dis < 0.0f && slideDx < dis){ isChangeState = true; } 		//逆方向の横スライド距離超えた
		}else{
			
			float dis = float.Parse(state[6]);
				
			if(dis > 0.0f && G.dy > dis)	{ isChangeState = true; } 		//縦スライド距離超えた
			if(dis < 0.0f && G.dy < dis)	{ isChangeState = true; }};
			
			
		// On completion, bit 1 and the accumulated distance are cleared so the slide cannot
		// trigger twice.
		if(isChangeState){
			hitType = hitType - (hitType & 1);							//SLIDEのフラグ下げる
			slideDx = 0.0f;												//スライドでどれくらい動いわかってきたかの変数０にして
		}
	}

	//--------コンクリートか否か実態の有無--------

	public void SetConcreate (int t){
		// Only t == 2 makes the object solid; values other than 0, 1 and 2 leave the renderer as
		// it is and the object non-solid.
		isConcreate = false;
		switch(t){
		case 0: 							//消える
			GetComponent<Renderer>().enabled = false;
			break;
		case 1:				//あるけど実体ない
			GetComponent<Renderer>().enabled = true;
			break;
		case 2:						//あるし実体もある
			GetComponent<Renderer>().enabled = true;
			isConcreate = true;
			break;
		}
	}

	//--------ステート--------

	void SetStateMappingID(string s){
		// Empty and "0" leave the current sprite and animation untouched.
		if(s==string.Empty)return;			//none
		if(s=="0")return;					//消す
		string[] mappings;
		mappings = s.Split ("|" [0]);		//パイプ区切り
		animetions = new int[1];				
		// Two entries are treated like one, so only the first is used. For "12|13|20" the frames
		// are 12 and 13 at 0.2 s each.
		if(mappings.Length>2){					//アニメーションを行列して持つ
			animetions = new int[mappings.Length];
			int i=0;
			foreach (string buff in mappings){	//配列の最後はスピードを表している　
				animetions[i] = int.Parse(buff); i++;	       				//数値になっていないといけない
			}	
			animeSpeed = 0.01f * animetions[animetions.Length - 1] ; 	//配列の最後はスピードを表している

		}else{
			animetions[0] = int.Parse(mappings[0]);
		}

        
		// Mapping 998 only clears the sprite; no collider rebuild is started.
		if(animetions[0] == 998){							//もともとある画像を消してしまうやつ
			sr.sprite = null;
		}else{
	        StartCoroutine (ResetCollider(animetions[0]));
		}

	}
	
	/// <summary>
	/// Takes five fields: mapping, column, row, depth and solidity. An empty field keeps the
	/// current value, and the full state array is not replaced.
	/// </summary>
	public void SetStateMini(string[] s, int line){			//それほど変更ないやつ
	    isUseItem = false;
		isUpdate = false;
		isHitJudge = false;
		isTimer = false;
		
		myname = line;

		if(s[0] != string.Empty) 									//導いたステートを配列に入れて判定する
		SetStateMappingID(s[0]);	
		float x,y,z;
		// Grid to world: x = (column-1)*48 and y = -(row+1)*48, so column 3, row 2 gives (96,
		// -144); depth is negated into z.
		if(s[1] != string.Empty) x = (float.Parse(s[1])-1)*48 ;else x = tf.position.x; 
		if(s[2] != string.Empty) y = (float.Parse(s[2])+1)*-48;else y = tf.position.y; 
		if(s[3] != string.Empty) z = -float.Parse ( s[3] );else z = tf.position.z;  
		tf.position = new Vector3(x,y,z); 
		if(s[4] != string.Empty)SetConcreate(int.Parse(s[4]));      //実体の有無

		isUpdate = true;
    }
	
	public void SetState(string[] s, int line){				//このオブジェクトのstateを変更
		
		isUpdate = false;
		isHitJudge = false;	
		isTimer = false;
		
		judgeGravityFlag = 0;
		
		myname = line;
		// Copied element by element so that later edits of state[7] or state[5] do not touch the
		// caller's row.
		state = new string[s.Length];
		
		int i=0;			//1個ずつチェック
		foreach(string buff in s){
			state[i] = buff;i++;
		}

		SetStateMappingID(s[0]);

		//--------アイテムが上書きを行うかどうか--------
		//--------その際アイテムの消すフラグを二つ目のパイプ渡し-------
		//--------32|1 みたいな感じアイテム32つかった時アイテム消す-------
		//--------32|2 消さない-------
		if(s.Length > 7) {
			string[]  p = s[7].Split ("|" [0]);
			if(p.Length > 1){
				if( p[1] == "1") isDeleteItem = true;
				state[7] = p[0];
			}
		}
		//--------HIT判定のベクトル三次元--------		

		for(int i2=0;i2<3;i2++){
			judgeVec[i2] = 0;			
		}

		//--------重力判定-------
		if(s.Length > 6 && s[5] != string.Empty) {
			int signal = int.Parse (s[5]);
			// Strips up to two thousands, e.g. 2003 gives flag 3 while hitType later keeps 2003
			// for movement.
			if(signal > 1000){ signal -= 1000;  
			if(signal > 1000){ signal -= 1000;  } 		//１０００番台の値が重力関数のフラグ値
				judgeGravityFlag = signal;
				
				string[] buffStrArray = s[6].Split ("|" [0]);								
				
				// state[6] may give one, two or three components; missing or empty ones stay 0.
				if(buffStrArray[0] != string.Empty) judgeVec[0] = float.Parse (buffStrArray[0]);
				if(buffStrArray.Length >= 2 )
				{	
					if(buffStrArray[1] != string.Empty) judgeVec[1] = float.Parse (buffStrArray[1]);
					if(buffStrArray.Length == 3 && buffStrArray[2] != string.Empty) judgeVec[2] = float.Parse (buffStrArray[2]);
				}
			}
			
		}
		
		//--------座標-------
		float rx = 0.0f; float ry = 0.0f; float rz = 0.0f;
		// Rows of five fields or fewer never set isUpdate, so such an object stays idle.
		if(s.Length > 5){
			if(s[1] != string.Empty) rx = 48 * (float.Parse(s[1])-1) ;
			if(s[2] != string.Empty) ry = -48*(float.Parse(s[2])+1)  ; 
			if(s[3] != string.Empty) rz = -float.Parse ( s[3] ) ;
			tf.position = new Vector3(rx,ry,rz);
			if(s[4] != string.Empty)SetConcreate(int.Parse(s[4]));
			isUpdate = true;
		}else{return;}				//もし５時点で終わってたらアップデートを行かない
		

		// An empty mode is stored as "0" so that later int.Parse calls on state[5] succeed.
		if(s[5] == string.Empty){ state[5] = "0"; return; }
		int num = int.Parse(s[5]);
		int flag = 1;
		
		// Mode 1 is touch counting, handled in HitRoutine; hitType is left unchanged.
		if(flag==num){return;}						
		
		if(num == 128){
			isTimer = true;timer = 0.0f;return;		//イベント発火をタイマーで実行
		}
		
		if(num > 1000){								//重力の関数
			hitType = num; return;
		}
		
		// Other modes keep every bit except 1, e.g. 13 becomes 12 (bits 4 and 8); bit 1 is set
		// later by HitRoutine.
		hitType = (int.Parse(s[5])) - (int.Parse(s[5])&flag );							//残りのフラグはスライド
		slideDx = 0.0f;


	}
	
	/////タッチした時の処理/////
	public void HitRoutine(){

		// Unlike Update, the continue flag does not block touches here.
		if(G.isBackPause || G.isResult)return;					//ポーズと画面遷移時入力判定としない
		
		// A touch on a frame without a passing judgement disarms the slide: from 32 up only bit 1
		// is cleared, and below 32 the whole mode drops to 0.
		if(!isHitJudge){										//aabbの判定の関係のヒット判定のiFバリューが１［つまりヒットするフレームの一つ前で］のときのみだよ
			if(hitType >= 32 ){
				hitType = hitType - (hitType & 1);				//重力のやつが下まで降りていた時に
			}else{
				hitType = 0;									//下まで表示いってない時に足すからね
			}
			return;
		}

		// Touch-count mode fires on the touch that reaches state[6], e.g. "3" fires on the third
		// touch.
		if(int.Parse(state[5]) == 1){
			touchCnt++;
			if(touchCnt >= int.Parse(state[6])){				//num回だったら終了
				isChangeState = true;
			}
			return;
		}

		// Claims the global slide slot and sets bit 1 so SlideRoutine starts tracking this object.
		G.slidingNum = myname;
		hitType |= 1;

	}
	
	/////ステートの変更/////
	void SoundConfig(){
		
		// G.animeDB holds the zero-based ID stored by ResetCollider. Effects are chosen by that ID
		// (stages up to 100) or by stage and line number, and several may play in one call.
		int imageNumber = G.animeDB[myname]-1;
		Debug.Log ("image number" + imageNumber);
		Debug.Log ("line number" + myname);
		if(imageNumber == 512 && myname != 30)SoundManager.Instance.PlaySE(SoundNumber.keyuup);	
		
		if(G.stage<=100 && myname == 30) SoundManager.Instance.PlaySE(SoundNumber.Normal146);
			if(G.stage<=100 && imageNumber == 629)SoundManager.Instance.PlaySE(SoundNumber.daixyaokaru1);
		if(G.stage<=100 && imageNumber == 669)SoundManager.Instance.PlaySE(SoundNumber.Normal049);
			if(G.stage<=100 && imageNumber == 869)SoundManager.Instance.PlaySE(SoundNumber.Arufabetto);
			if(G.stage<=100 && imageNumber == 952)SoundManager.Instance.PlaySE(SoundNumber.DocuDocu);
			if(G.stage<=100 && imageNumber == 564)SoundManager.Instance.PlaySE(SoundNumber.DocuDocu);
			if(G.stage<=100 && imageNumber == 896)SoundManager.Instance.PlaySE(SoundNumber.HohoButtun);
			if(G.stage<=100 && imageNumber == 881)SoundManager.Instance.PlaySE(SoundNumber.Iceiscream);
			if(G.stage<=100 && imageNumber == 583)SoundManager.Instance.PlaySE(SoundNumber.Normal076);
			if(G.stage<=100 && imageNumber == 624)SoundManager.Instance.PlaySE(SoundNumber.SimoSimo);
			if(G.stage<=100 && imageNumber == 600)SoundManager.Instance.PlaySE(SoundNumber.daixyaokaru2);
			if(G.stage<=100 && imageNumber == 599)SoundManager.Instance.PlaySE(SoundNumber.DocuDocu);
			if(G.stage<=100 && imageNumber == 598)SoundManager.Instance.PlaySE(SoundNumber.DocuDocu);
			if(G.stage<=100 && imageNumber == 601)SoundManager.Instance.PlaySE(SoundNumber.daixyaokaru2);

		// Stage-specific effects, keyed by the object's line number within that stage.
		if(G.stage==2 && myname == 88)SoundManager.Instance.PlaySE(SoundNumber.Normal009);
		if(G.stage==3 && myname == 90)SoundManager.Instance.PlaySE(SoundNumber.Normal027);
		if(G.stage==4 && myname>=88 && myname<=89)SoundManager.Instance.PlaySE(SoundNumber.Normal034);
		if(G.stage==5){
			if(myname == 88)SoundManager.Instance.PlaySE(SoundNumber.Normal049);
			if(myname == 90)SoundManager.Instance.PlaySE(SoundNumber.Normal049);
		}
		if(G.stage==6 && myname>=98 && myname<=99)SoundManager.Instance.PlaySE(SoundNumber.Normal076);
		if(G.stage==7){
			if(myname == 90)SoundManager.Instance.PlaySE(SoundNumber.Normal009);
			if(myname>=91 && myname<=92)SoundManager.Instance.PlaySE(SoundNumber.Normal034);	
		}
		if(G.stage==8){
			if(myname==93)SoundManager.Instance.PlaySE(SoundNumber.Normal049);
			if(myname==88)SoundManager.Instance.PlaySE(SoundNumber.Normal076);
			if(myname==89)SoundManager.Instance.PlaySE(SoundNumber.Normal078);
		}
		if(G.stage==9 && myname==90)SoundManager.Instance.PlaySE(SoundNumber.Cut);
		if(G.stage==10){
			if(myname==88)SoundManager.Instance.PlaySE(SoundNumber.Normal111);
			if(myname==90)SoundManager.Instance.PlaySE(SoundNumber.Normal111);
			if(myname==92)SoundManager.Instance.PlaySE(SoundNumber.Normal111);
			if(myname==94)SoundManager.Instance.PlaySE(SoundNumber.Normal111);
		}
		if(G.stage==11){
			if(myname==119)SoundManager.Instance.PlaySE(SoundNumber.Normal128);
			if(myname==152)SoundManager.Instance.PlaySE(SoundNumber.Normal128);
		}
		if(G.stage==12){
			if(myname==91)SoundManager.Instance.PlaySE(SoundNumber.Normal135);
			if(myname==92)SoundManager.Instance.PlaySE(SoundNumber.normal137);
		}
		if(G.stage==13){
			if(myname==94)SoundManager.Instance.PlaySE(SoundNumber.Normal149);
			if(myname==98)SoundManager.Instance.PlaySE(SoundNumber.Normal149);
			if(myname==101)SoundManager.Instance.PlaySE(SoundNumber.Normal149);
			if(myname==92)SoundManager.Instance.PlaySE(SoundNumber.daixyaokaru2);
		}
		if(G.stage==14){
			if(myname==91)SoundManager.Instance.PlaySE(SoundNumber.Normal159);
			if(myname==152)SoundManager.Instance.PlaySE(SoundNumber.Normal128);
		}
		if(G.stage==15){
			if(myname==93)SoundManager.Instance.PlaySE(SoundNumber.Normal049);
			if(myname==33)SoundManager.Instance.PlaySE(SoundNumber.Normal161);
		}
		if(G.stage==16){
			if(myname==88)SoundManager.Instance.PlaySE(SoundNumber.Iceiscream);
			if(myname==95)SoundManager.Instance.PlaySE(SoundNumber.Normal174);
			if(myname==101)SoundManager.Instance.PlaySE(SoundNumber.Normal174);
			if(myname==106)SoundManager.Instance.PlaySE(SoundNumber.Normal174);
		}
		if(G.stage==17){
			if(myname==88)SoundManager.Instance.PlaySE(SoundNumber.Normal076);
			if(myname==93)SoundManager.Instance.PlaySE(SoundNumber.Normal186);
		}
		if(G.stage==18 && myname==95)SoundManager.Instance.PlaySE(SoundNumber.daixyaokaru2);
		if(G.stage==20 && myname==90)SoundManager.Instance.PlaySE(SoundNumber.Normal161);
		if(G.stage==48){
			if(myname>=100 && myname<=115)SoundManager.Instance.PlaySE(SoundNumber.Normal032);	
			if(myname==94)SoundManager.Instance.PlaySE(SoundNumber.Kankaku);
		}
		if(G.stage==24 && myname==103)SoundManager.Instance.PlaySE(SoundNumber.Normal027);
		if(G.stage==25 && myname==93)SoundManager.Instance.PlaySE(SoundNumber.Normal159);
		if(G.stage==28 && myname==102)SoundManager.Instance.PlaySE(SoundNumber.Normal174);	
		if(G.stage==30){
			if(myname>=101 && myname<=117)SoundManager.Instance.PlaySE(SoundNumber.Cut);
			if(myname==127)SoundManager.Instance.PlaySE(SoundNumber.Normal174);

		}
		if(G.stage==31){
			if(myname==105)SoundManager.Instance.PlaySE(SoundNumber.Normal084);
			if(myname==108)SoundManager.Instance.PlaySE(SoundNumber.Normal084);
			if(myname==111)SoundManager.Instance.PlaySE(SoundNumber.Normal084);
			if(myname==114)SoundManager.Instance.PlaySE(SoundNumber.Normal084);
			if(myname==117)SoundManager.Instance.PlaySE(SoundNumber.Normal084);
			if(myname==120)SoundManager.Instance.PlaySE(SoundNumber.Normal084);
			if(myname==104)SoundManager.Instance.PlaySE(SoundNumber.Normal116);
		}
		if(G.stage==32){
			if(myname==108)SoundManager.Instance.PlaySE(SoundNumber.Kankaku);
			if(myname==110)SoundManager.Instance.PlaySE(SoundNumber.Normal290);
		}
		if(G.stage==33){
			if(myname>=120 && myname<=122)SoundManager.Instance.PlaySE(SoundNumber.Normal036);
			if(myname==95)SoundManager.Instance.PlaySE(SoundNumber.Normal064);
			if(myname==101)SoundManager.Instance.PlaySE(SoundNumber.Normal076);
		}	
		if(G.stage==34){
			if(myname==89)SoundManager.Instance.PlaySE(SoundNumber.Normal276);
			if(myname==90)SoundManager.Instance.PlaySE(SoundNumber.Normal276);
			if(myname==91)SoundManager.Instance.PlaySE(SoundNumber.Normal276);
			if(myname==92)SoundManager.Instance.PlaySE(SoundNumber.Normal276);
			if(myname==93)SoundManager.Instance.PlaySE(SoundNumber.Normal276);
		}
		if(G.stage==35){
			if(myname==92)SoundManager.Instance.PlaySE(SoundNumber.Iceiscream);
			if(myname==101)SoundManager.Instance.PlaySE(SoundNumber.Normal276);
		}
		if(G.stage==36){
			if(myname==115)SoundManager.Instance.PlaySE(SoundNumber.Normal276);
			if(myname==99)SoundManager.Instance.PlaySE(SoundNumber.Normal174);
			if(myname==105)SoundManager.Instance.PlaySE(SoundNumber.Normal174);
			if(myname==111)SoundManager.Instance.PlaySE(SoundNumber.Normal174);
		}
		if(G.stage==37){
			if(myname==92)SoundManager.Instance.PlaySE(SoundNumber.Normal216);
			if(myname==102)SoundManager.Instance.PlaySE(SoundNumber.Normal186);
			if(myname==96)SoundManager.Instance.PlaySE(SoundNumber.Normal196);	
		}
		if(G.stage==38){
			if(myname==88)SoundManager.Instance.PlaySE(SoundNumber.Cut);
			if(myname==92)SoundManager.Instance.PlaySE(SoundNumber.Normal116);
		}
		if(G.stage==39){
			if(myname==93)SoundManager.Instance.PlaySE(SoundNumber.Normal290);
			if(myname==93)SoundManager.Instance.PlaySE(SoundNumber.Normal235);	
			if(myname==96)SoundManager.Instance.PlaySE(SoundNumber.Normal027);
		}	
		if(G.stage==40 && myname==97)SoundManager.Instance.PlaySE(SoundNumber.Normal027);
		if(G.stage==41){
			if(myname==93)SoundManager.Instance.PlaySE(SoundNumber.DocuDocu);
			if(myname==90)SoundManager.Instance.PlaySE(SoundNumber.Normal216);
		}
		if(G.stage==42){
			if(myname==105)SoundManager.Instance.PlaySE(SoundNumber.Normal076);
			if(myname==109)SoundManager.Instance.PlaySE(SoundNumber.keyuup);
		}
		if(G.stage==43){
			if(myname==107)SoundManager.Instance.PlaySE(SoundNumber.Normal009);
			if(myname==113)SoundManager.Instance.PlaySE(SoundNumber.Normal276);
			if(myname==102)SoundManager.Instance.PlaySE(SoundNumber.Normal174);
		}
		if(G.stage==44){
			if(myname==92)SoundManager.Instance.PlaySE(SoundNumber.Iceiscream);
			if(myname==88)SoundManager.Instance.PlaySE(SoundNumber.Iceiscream);
			if(myname==96)SoundManager.Instance.PlaySE(SoundNumber.Iceiscream);
			if(myname==100)SoundManager.Instance.PlaySE(SoundNumber.Iceiscream);
		}
		if(G.stage==45 && myname==88)SoundManager.Instance.PlaySE(SoundNumber.Normal034);
		if(G.stage==46){
			if(myname==93)SoundManager.Instance.PlaySE(SoundNumber.DocuDocu);
			if(myname==90)SoundManager.Instance.PlaySE(SoundNumber.Iceiscream);
			if(myname==94)SoundManager.Instance.PlaySE(SoundNumber.Normal276);
			if(myname==106)SoundManager.Instance.PlaySE(SoundNumber.Normal146);
			if(myname==121)SoundManager.Instance.PlaySE(SoundNumber.keyuup);	
		}
		if(G.stage==47){
			if(myname==106)SoundManager.Instance.PlaySE(SoundNumber.Normal027);
			if(myname==88)SoundManager.Instance.PlaySE(SoundNumber.Normal146);	
			if(myname==97)SoundManager.Instance.PlaySE(SoundNumber.Iceiscream);
		}
		if(G.stage==21){
			if(myname==88)SoundManager.Instance.PlaySE(SoundNumber.Normal027);
			if(myname==89)SoundManager.Instance.PlaySE(SoundNumber.Normal140);	
			if(myname==133)SoundManager.Instance.PlaySE(SoundNumber.Normal140);	
		}

	}
	void ChangeState(){

		// Reads the current image ID before SetStateMini below can replace it.
		int keyID = G.animeDB[myname];

        // A retry end routine suppresses the regular sound effects.
        if(state.Length <= 10 || int.Parse(state[10]) != (int)ChangeStateRoutineType.retry){
        	SoundConfig();
        }

		if(isUseItem)
		{	//ステートの一番最後の判定

			Debug.Log("use item number:" + keyID);
			// The item slot is emptied and deselected only when the item column had "|1".
			if(G.itemSelect>0){
				if(isDeleteItem){
					G.itembox[G.itemSelect-1] = 0;
					G.itemSelect = 0;
				}
				if(keyID == 535)SoundManager.Instance.PlaySE(SoundNumber.Normal084);
				if(keyID == 649)SoundManager.Instance.PlaySE(SoundNumber.Normal276);
				if(keyID == 683)SoundManager.Instance.PlaySE(SoundNumber.Cut);
				if(keyID == 695)SoundManager.Instance.PlaySE(SoundNumber.Kankaku);	
				if(keyID == 571)SoundManager.Instance.PlaySE(SoundNumber.Cut);
				if(keyID == 703)SoundManager.Instance.PlaySE(SoundNumber.Kankaku);	
				if(keyID == 931)SoundManager.Instance.PlaySE(SoundNumber.Cut);
				if(keyID == 955)SoundManager.Instance.PlaySE(SoundNumber.Kankaku);	
				if(keyID == 513)SoundManager.Instance.PlaySE(SoundNumber.Iceiscream);
			}

		}

		if(state.Length>8)
		{	//共通フラグの更新

			int flag = int.Parse(state[8]);
			// Removes the required bits and then ORs in state[9]: commonFlag 7 with flag 2 and
			// state[9] 8 gives 5 and then 13.
			if( flag > 0 ) G.commonFlag -= G.commonFlag & flag;				//もし消して良い判定があれば消す
			if( state.Length > 9 )G.commonFlag |= int.Parse(state[9]);		//ビットで消して足す操作をするので次の＋&は怖い
		
		}
		if( state.Length > 10 )
		{	//ステート終了ステート

			if(int.Parse(state[10]) == (int)ChangeStateRoutineType.next){					//次のステージ行く
				// clearStage grows by one only when the current stage is ahead of it.
				if(G.stage > G.clearStage) G.clearStage++;											//プレイヤーデータにステージとってあげるやつ
				G.isNextStage = true;																//isNextStageで次のステージ
			}else if( int.Parse(state[10]) == (int)ChangeStateRoutineType.retry){										//リトライフラグ
				G.isContinue = true;
            }else if(int.Parse(state[10]) != 0){												//もしステートの完了フラグが０じゃなかったらアイテムの獲得だな
				
				SoundManager.Instance.PlaySE(SoundNumber.Cat);
				for(int i=0;i<G.MAXITEMBOX;i++){														//５つあるアイテムボックスの空いてる順からアイテムを取得する
					if(G.itembox[i] == 0){
						G.itembox[i] = int.Parse(state[10]);												//アイテムのIDを取得プレイヤーのアピールしてあげる
						break;			
					}
				}
			}
		}
		
		//--------同じオブジェクトのステート進めます--------
		
		string[] x = {"", "", "", "", "", ""};													//２つの配列使って変更させていいの
		for(int i=0;i<5;i++){
			if(state.Length<12+i)break;					//すくなくても良いし、番号が固定ではない
			x[i]=state[11+i];
		}
		SetStateMini(x, myname);
		
		//--------もし親子の関係があったら子供の番号も指定しているからチェック--------

		if(state.Length<17 || state[16] == string.Empty) return;
		// Objects are found by the name "line_" plus their line number.
		GameObject child = GameObject.Find ("line_"+int.Parse(state[16]) );
		if(child){
			string[] state2 = {"", "", "", "", "", ""};
			for(int i=0;i<5;i++){
				if(state.Length<18+i)break;
				state2[i]=state[17+i];	//オブジェクトの名前16と回転された座標をもらっている
			}
			GeneralObject cs2 = child.GetComponent <GeneralObject>(); 
			cs2.SetStateMini(state2, int.Parse(state[16]));
		}
		// Applies the own next state again after the child has been updated.
		SetStateMini(x, myname);
		
		//--------つられるオブジェクト--------
		
		if(state.Length<23) return;
		if(state[22] == string.Empty) return;
		int c = int.Parse( state[22] );
		// Each linked object takes six columns: its line number followed by five mini fields, e.g.
		// a count of 2 reads groups at 23 and 29. An empty line number ends the loop.
		for(int i=23;i<23+c*6;i+=6){
			if(state[i] == string.Empty)break;
			GameObject linked = GameObject.Find ("line_"+int.Parse(state[i]) );
			if(linked){
				string[] state2 = new string[6];
				for(int i4=0;i4<5;i4++){
					state2[i4]=state[i+1+i4];	
				}
				GeneralObject cs3 = linked.GetComponent <GeneralObject>(); 
				
				cs3.SetStateMini(state2, int.Parse(state[i]));		//オブジェクト更新
			}
		}
		
	}
	
	/// <summary>
	/// --------コライダーの更新--------
	/// アニメーションを始動
	/// </summary>

	IEnumerator ResetCollider(int mappingID)
	{
		
		// Mapping IDs are 1-based; the stored ID is zero-based.
		mappingID--;														//アニメ配列データは１番目から始まってるので-1で配列の始めを表す
		
		debugAnimeID = mappingID;
		// ChangeState and SoundConfig read this table to know which image each line currently
		// shows.
		G.animeDB[myname]=mappingID;							//アイテム判定ですでに表示されてるミニブロックが有るかどうかで
																//アイテムを受け付けるかさないかの判定を行うのでどのブロックが
		int imageID = mappingID + 1;							//現在描かれているかデータベースを保存している
		string key = "common"+imageID+".png";					
		// IDs from 500 up come from ServerManager under "common<ID>.png" and are scaled by its
		// size, while lower IDs index G.sprites directly.
		if(imageID >= 500)
		{
			sr.sprite = ServerManager.ins.GetImg( key );
			if(sr.sprite == null && imageID != 999)
			{ 
				sr.sprite = ServerManager.ins.GetImg( key ); 					//念の為もう一度取ってくる
			}

			float size = ServerManager.ins.GetSize (key);
			transform.localScale = new Vector3(size,size,0.0f);				
			
		}else{
			sr.sprite = G.sprites[mappingID];									//場所付きの問題に関しては直接取得
		}
		
		//--------コライダーのリセット--------

		
		Destroy(gameObject.GetComponent("BoxCollider2D"));						//コライダーの再度追加は一フレーム後
		yield return 0;															//でないとサイズ取得できない
		gameObject.AddComponent("BoxCollider2D");
		
		Vector2 tmpV = GetComponent <BoxCollider2D>().size;
		float tmpx = tmpV.x;
		float tmpy = tmpV.y;
		// Each side is at least 0.07, so very small or empty sprites stay hittable.
		if(tmpx < 0.07f)tmpx = 0.07f;
		if(tmpy < 0.07f)tmpy = 0.07f;
		
		GetComponent <BoxCollider2D>().size = new Vector2(tmpx,tmpy);
		
	}
}
