/*
 * Plays game audio from a single object that lasts across scenes. Awake keeps the first object
 * tagged "SoundManager" and destroys any later ones. The kept object adds one looping BGM source,
 * three SE sources and four voice sources, then starts coroutines that fetch clips through
 * ServerManager.ins and set isBGMLoaded and isSELoaded when they finish. Update copies the volume
 * settings onto every source each frame. The play methods use the first idle source.
 */
using UnityEngine;
using System.Collections;

public class SoundManager : MonoBehaviour
{
    protected static SoundManager instance = null;
    /// <summary>
    /// Finds the object lazily on first access; if none exists it logs an error and returns null.
    /// </summary>
    public static SoundManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = (SoundManager)FindObjectOfType(typeof(SoundManager));

                if (instance == null)
                {
                    Debug.LogError("SoundManager Instance Error");
                }
            }

            return instance;
        }
    }

	AudioSource BGMsource;

    // 音再生
    AudioSource[] SEsources = new AudioSource[3];
    /// <summary>
    /// These fixed pools cap playback at three effects and four voices at once; PlaySE and
    /// PlayVoice drop a request when all sources in the pool are busy.
    /// </summary>
    AudioSource[] VoiceSources = new AudioSource[4];

    // 音源
    public AudioClip[] BGM;
    public AudioClip[] SE;
    public AudioClip[] Voice;

	/// <summary>
	/// Title.Update polls this flag before starting the title music.
	/// </summary>
	public bool isBGMLoaded = false;
    public bool isSELoaded = false;


	public SoundVolume volume = new SoundVolume();

	void Awake ()
	{
		// The search result includes this object, so a length above 1 means another manager
		// already exists. Returning right away keeps the doomed copy from adding sources or
		// starting loads.
		GameObject[] objs = GameObject.FindGameObjectsWithTag ("SoundManager");
		if (objs.Length > 1) {
			Destroy (this.gameObject);
			return;
		} else {
			DontDestroyOnLoad (this.gameObject);
		}
		// AudioSource コンポーネントを取得
		BGMsource = this.gameObject.AddComponent<AudioSource> ();
		BGMsource.loop = true;
		
		for (int i = 0; i < SEsources.Length; i++) {
			SEsources [i] = this.gameObject.AddComponent<AudioSource> ();
		}
		
		for (int i = 0; i < VoiceSources.Length; i++) {
			VoiceSources [i] = this.gameObject.AddComponent<AudioSource> ();
		}



        GameObject indicator = (GameObject)Instantiate(Resources.Load("Prefabs/Indicator"));
        IndicatorAutoDestroy iad = indicator.GetComponent<IndicatorAutoDestroy>();
        iad.time = 10;


        StartCoroutine(InitBGM());
        StartCoroutine(InitSE());


        // StartCoroutine has already run each loader up to its first yield, so those first IsError
        // checks happened before this reset.
        if (ServerManager.ins.IsError())
        {
            ServerManager.ins.ErrorClear();

            ServerManager.ins.Cancel();

            GameObject ins = (GameObject)Instantiate(Resources.Load("Prefabs/ServerManager"));
            ins.name = "ServerManager";
        }

        Destroy(indicator);
    }
	
	#region Init BGM 管理

	/// <summary>
	/// Empty entries leave null slots so clip indexes match the numbers callers pass, and only
	/// index 1 holds a clip. An error before a clip is cached ends the coroutine with isBGMLoaded
	/// still false.
	/// </summary>
	IEnumerator InitBGM()
    {
		isBGMLoaded = false;

        string[] texts = new string[]
        {
            string.Empty,
            "2_人形遊び.mp3",
            string.Empty
        };

        BGM = new AudioClip[texts.Length];
        for (int i = 0; i < texts.Length; i++)
        {
            if (texts[i] == string.Empty)
            {
                continue;
            }

            // is cached ?
            if (ServerManager.ins.IsAlready("BGM", texts[i]))
            {
                // A clip that is already cached is taken straight away, with no network wait.
                BGM[i] = ServerManager.ins.GetBGM(texts[i]);
                continue;
            }

            // is valid server ?
            if (ServerManager.ins.IsError())
            {
                yield break;
            }


            // ロード開始
            yield return StartCoroutine(ServerManager.ins.Load("BGM", texts[i], string.Empty));

            // wait for result
            while (!ServerManager.ins.IsAlready("BGM", texts[i]))
            {
                // Waits one frame at a time until ServerManager reports the clip as cached.
                yield return null;
            }

            BGM[i] = ServerManager.ins.GetBGM(texts[i]);
        }

		isBGMLoaded = true;

    }
	#endregion

    #region Init SE 管理

    /// <summary>
    /// The array position of each name is the index passed to PlaySE. Repeated names load once,
    /// because later copies find themselves cached.
    /// </summary>
    IEnumerator InitSE()
    {
		isSELoaded = false;

        string[] texts = new string[]
        {
            "stage19Fall.mp3",
            "ClearStep.mp3",
            "MoveIron.mp3",
            "落雷.mp3",
            "pulling_back_a_chair.mp3",
            "Fire.mp3",
            "takibi01.mp3",
            "照明.mp3",
            "カーテン開ける.mp3",
            "End3Boy.mp3",
            "BloodBomb.mp3",
            "CutFall.mp3",
            "UnLock.mp3",
            "QQ.mp3",
            "紙を破る音.mp3",
            "BoxSomething.mp3",
            "ピアノ　ソ.mp3",
            "ピアノの音　ド.mp3",
            "女warai.wav",
            "ガスコンロ.mp3",
            "ビリビリ感電.mp3",
            "割れる音.mp3",
            "End1Girl.mp3",
            "シャワーの音.mp3",
            "GetItem.mp3",
            "OpenOke.mp3",
            "冷蔵庫開く.mp3",
            "PutOnJewel.mp3",
            "シャッター音.mp3",
            "se-045-humikiri.mp3",
            "ガタッ　音.mp3",
            "レコードのノイズ音.mp3",
            "ねじ巻き音.mp3",
            "Glass.mp3",
            "End1Girl.mp3",
            "Dig.mp3",
            "End1Girl.mp3",
            "ClearStep.mp3",
            "End1Girl.mp3",
            "Noize1.mp3",
            "雷ゴロゴロ.mp3",
            "ナガレ血.mp3",
            "kurodenwa2.mp3",
            "HandGlass.mp3"
        };

        int len = texts.Length;
        SE = new AudioClip[len];
        for (int i = 0; i < len; i++)
        {
            if (texts[i] == string.Empty)
            {
                continue;
            }

            // is cached ?
            if (ServerManager.ins.IsAlready("SE", texts[i]))
            {
                // A cached effect is skipped here; its slot is filled by the ordering loop below.
                continue;
            }

            // is valid server ?
            if (ServerManager.ins.IsError())
            {
                yield break;
            }

            yield return StartCoroutine(ServerManager.ins.Load("SE", texts[i], string.Empty));

            // wait for result
            while (!ServerManager.ins.IsAlready("SE", texts[i]))
            {
                yield return null;
            }

        }

        // 効果音リスト順でイベント発生させたいので、リスト順へ並び変える 
        for (int i = 0; i < len; i++)
        {
            // This second pass fills SE in list order, so repeated names share one clip. An early
            // yield break never reaches it, which leaves SE all null and isSELoaded false.
            SE[i] = ServerManager.ins.GetSE(texts[i]);
        }

		isSELoaded = true;
    }

    #endregion

    void Update()
    {

		// The settings are applied every frame, so changing a field of volume takes effect without
		// any other call.
		BGMsource.mute = volume.Mute;
		foreach (AudioSource so in SEsources) {
			so.mute = volume.Mute;
		}
		foreach (AudioSource vo in VoiceSources) {
			vo.mute = volume.Mute;
		}

		BGMsource.volume = volume.BGM;
		foreach (AudioSource so in SEsources) {
			so.volume = volume.SE;
		}
		foreach (AudioSource vo in VoiceSources) {
			vo.volume = volume.Voice;
		}
    }
	
	/// <summary>
	/// An index that is out of range does nothing. If the requested clip is already assigned,
	/// playback does not restart; StopBGM clears the clip so that calling it first forces a fresh
	/// start.
	/// </summary>
	public void PlayBGM(int index)
	{
        Debug.Log("----- PlayBGM -----");

		// 指定した音以外再生しない
		if( index < 0 || BGM.Length <= index) return;
		
		// 既に再生した音ならば何もしない
		if( BGMsource.clip == BGM[index])return;
		
		// 一度止める
		BGMsource.Stop();
		
		// 指定した音を鳴らす。 
		BGMsource.clip = BGM[index];
		BGMsource.Play();
	}
	
	public void StopBGM()
	{
		BGMsource.Stop ();
        BGMsource.clip = null;
	}
	
    /// <summary>
    /// Uses the first of the three sources that isn't playing. If all three are busy, the effect is
    /// silently skipped, and a slot that failed to load plays a null clip.
    /// </summary>
    public void PlaySE(int index)
    {

        // 指定した音以外再生しない
        if (index < 0 || SE.Length <= index)
            return;

        Debug.Log("sound on" + index);
        foreach (AudioSource so in SEsources)
        {
            if (!so.isPlaying)
            {
                so.clip = SE[index];
                so.Play();
                break;
            }
        }
        return;
    }

	/// <summary>
	/// Clearing the clips as well as stopping keeps a later isPlaying check from seeing stale
	/// state.
	/// </summary>
	public void StopSE ()
	{
		foreach (AudioSource so in SEsources)
		{
			so.Stop();
            so.clip = null;
        }
	}

	/// <summary>
	/// Neither loader coroutine fills Voice, so only what is assigned to the serialized field can
	/// play here.
	/// </summary>
	public void PlayVoice (int index)
	{
		// 指定した音以外再生しない
		if( index < 0 || Voice.Length <= index)	return;
		
		
		foreach(AudioSource so in VoiceSources)
		{
			if(!so.isPlaying)
			{
				so.clip = Voice[index];
				so.Play();
				break;
			}
		}
		return;
	}
	
	public void StopVoice ()
	{
		foreach(AudioSource so in VoiceSources)
		{
			so.Stop();
            so.clip = null;
        }
	}
}

#region Sound Volume
     /// <summary>
     /// The class is serializable so the volume settings show in the inspector. Init restores full
     /// volume with mute off.
     /// </summary>
     [System.Serializable]
     public class SoundVolume
     {

        public bool Mute = false;
        public float BGM = 1.0f;
        public float Voice = 1.0f;
        public float SE = 1.0f;

        public void Init()
        {
            BGM = 1.0f;
            Voice = 1.0f;
            SE = 1.0f;
			Mute = false;
        }
    }
#endregion
