/*
 * Runs the game's first-time startup and then removes itself; a later copy finds
 * G.initFinishedPrefab above 0 and destroys itself at once. Awake shows an indicator copy, sets
 * global flags, spawns every ad prefab and caps the frame rate at 30. SecondInit waits until
 * G.initFinishedPrefab equals the number of ad prefabs, runs the optional ad and server steps, and
 * loads the cleared stage from PlayerPrefs.
 */
using UnityEngine;
using System.Collections;

public class Initialize : MonoBehaviour {

	public GameObject[] AdPrefab;		//アドプレファブ配列
	public bool isAndroid;
	public bool isUnlockHint;			//ひらめきマークアンロックするかどうか
	public int clearStage;
    public GameObject indicator;        //インフォーメーション信号

    //--- note: 2014/08/07 13:32:35
    //---    indicatorを消そうとしてるのに、そのprefabを指していおり
    //---	初期化後に起動した時に消えてしまう現象が生じておりました。
    //--- これを防ぐため、新たにインスタンス化してそちらを削除する方法をとりました。
    private GameObject clone;
    
    //--- note: 2014/08/07 13:32:53
    //---	LINQを使用しないため配列のレングスを初期化する場合、
    //--- 予めここに格納しております。
    private int adPrefabLength;

    
	void Awake(){
	
		if(G.initFinishedPrefab > 0)
		{
			Destroy(gameObject);		//任意の間にこのシーンが呼ばれた時の処理
			return;
		}
		
		// A copy is shown so that destroying it leaves the indicator prefab intact; it disappears
		// after 5 s or sooner in SecondInit.
		clone = Instantiate(indicator) as GameObject;

        Destroy(clone, 5f);

		Debug.Log ("Zenralio:2014/08/01 20:56:04:First Init");
		G.isTitleInit = true;
		G.isUnlockHint = isUnlockHint;
		G.isAndroidAd = isAndroid;						//Android広告のオンオフの設定
		// Overrides the inspector value just assigned, so the later !G.isAndroidAd branch runs
		// only if something else clears this flag.
		G.isAndroidAd = true;

		G.initFinishedPrefab = 0;
		foreach(GameObject adPrefab in AdPrefab)
		{	//現在はアドセンスＳＤＫが当たっている
			Instantiate(adPrefab, new Vector3(0f, 0f, 0f), Quaternion.identity);
		}

		QualitySettings.vSyncCount = 0;
		Application.targetFrameRate = 30;

		//----------ここから上も骨格に必要な処理
		
		Debug.Log(AdPrefab.Length);
		
		StartCoroutine(SecondInit());
	}
	
	IEnumerator SecondInit()
	{
		adPrefabLength = AdPrefab.Length;
		// Each frame re-checks the counter; if it never reaches the prefab count, startup never
		// completes.
		while(G.initFinishedPrefab != adPrefabLength)
		{	//全部の画像が取れるまで待
			yield return null;
		}
		
		Debug.Log("Zenralio:2014/08/01 20:56:04:Second Init");	
		
		
		//----UNIT AD登録----
		if(!G.isAndroidAd){
			if(AppC.ins != null){
				AppC.ins.Init();
			}else{
				Debug.Log("Zenralio:2014/08/02 18:50:08: missed init appc");	
			}
		}
		
		//----サーバーサーバ処理----
		if(TestServer.ins == null){
			Debug.Log("Zenralio:2014/08/02 18:50:27: missed init TestServer");	
		}

		//--- note: 2014/08/07 13:30:27
		//--- 上記にて再度indicatorを実体化しているので
		//--- 無効になったindicatorが存在したら削除
		if(clone != null)
		{
			Destroy(clone);
		}

		// Waits for the login coroutine to finish before reading the saved stage.
		if(TestServer.ins != null) yield return StartCoroutine(TestServer.ins.Login());
		
		//----初期化完了だよ（主取り切るのに１フレームかかるということ。。。）----
		
		if(PlayerPrefs.HasKey("stage")){
			G.clearStage = PlayerPrefs.GetInt("stage");									//ステージクリアを取得する
		}else{
			G.clearStage = 0;
			// On first run 0 is saved under "stage", so the key exists from then on.
			PlayerPrefs.SetInt("stage", G.clearStage);										//ロングデータで取得はできない
		}
		
		G.playingBGM = 0;

		Debug.Log("Zenralio:2014/08/02 18:46:20:All Init Completed");
		G.isPushHintAnswer = false;
		G.isTitleInit = true;
		
		Destroy(gameObject);
	}
}
