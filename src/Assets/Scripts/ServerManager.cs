/*
 * Downloads images, sound effects and music from base_url on demand and caches them in static
 * dictionaries keyed by the file string passed to Load, so that GetImg, GetSE and GetBGM return
 * the cached asset, or null if it has not been loaded. One instance persists across scene loads
 * and builds the caches and a per-file lookup table in Awake; every getter depends on that having
 * run. Load is a coroutine. For images it first reads the table to choose a sprite pivot and
 * record a size. It then skips files that are already cached, and on a failed download it sets a
 * shared error flag. Callers poll that flag with IsError and reset it with ErrorClear.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class ServerManager : MonoBehaviour {

	private bool isLoaded = true;
	/// <summary>
	/// Set by Load when a download fails and cleared only by ErrorClear. Every load shares this one
	/// flag, so a single failure stays visible through IsError until it is cleared.
	/// </summary>
	private bool isError;
	/// <summary>
	/// Prefix for every request; Load appends the type folder and the escaped file name. Because it
	/// is a public field on a component, a value set on the scene object replaces this default.
	/// </summary>
	public string base_url = "http://assets.example/spapp_gp/horrortower/";
	/// <summary>
	/// Per-file table filled by InitGeneralCommon and read through GetGeneralCommon; Load turns an
	/// entry into a sprite pivot and a size.
	/// </summary>
	public Dictionary<string, string> generalCommon;
	/// <summary>
	/// Image cache filled by Load. It is static, so every caller shares it and it outlives any
	/// single scene, and it is keyed by the exact file string given to Load.
	/// </summary>
	public static Dictionary<string, Sprite> img;
	/// <summary>
	/// Sound effect cache, filled by Load for the SE type.
	/// </summary>
	public static Dictionary<string, AudioClip> se;
	/// <summary>
	/// Music cache, filled by Load for the BGM type with streamed clips.
	/// </summary>
	public static Dictionary<string, AudioClip> bgm;
	/// <summary>
	/// Sizes computed by Load from the table entries and read through GetSize; a file gets a size
	/// only if it has a table entry.
	/// </summary>
	public static Dictionary<string, float> size;
	public static Dictionary<string, bool> isAlready;

	private static Dictionary<string, int> ac;
	private static Dictionary<string, int> ad;

	/// <summary>
	/// The live instance, set by the first Awake; later instances compare against it to destroy
	/// themselves.
	/// </summary>
	public static ServerManager ins = null;
	void Awake()
	{
		// This runs before the duplicate check, so a duplicate is also marked persistent just
		// before it is destroyed; only the first instance remains.
		DontDestroyOnLoad(gameObject);
		if (ins != null) {
			// Destroying the newcomer leaves the existing instance and its caches untouched.
			Destroy(this.gameObject);
		} else {
			// Only the first instance creates the caches, so a scene that brings another
			// ServerManager does not discard assets already downloaded.
			ins = this;
			img = new Dictionary<string, Sprite>();
			se = new Dictionary<string, AudioClip>();
			bgm = new Dictionary<string, AudioClip>();
            size = new Dictionary<string, float>();
			// Fills generalCommon, which Load reads for every image before it downloads.
			InitGeneralCommon();
		} 
	}

	/// <summary>
	/// Returns null until a Load for this key has completed, so a caller has to wait for Load
	/// before asking.
	/// </summary>
	public Sprite GetImg(string key)
	{
		if (img.ContainsKey(key)) {
			return img [key];
		} else {
			return null;
		}
	}

	/// <summary>
	/// Same lookup as GetImg, against the sound effect cache.
	/// </summary>
	public AudioClip GetSE(string key)
	{
		if (se.ContainsKey(key)) {
			return se [key];
		} else {
			return null;
		}
	}

	/// <summary>
	/// Same lookup as GetImg, against the music cache.
	/// </summary>
	public AudioClip GetBGM(string key)
	{
		if (bgm.ContainsKey(key)) {
			return bgm [key];
		} else {
			return null;
		}
	}

	/// <summary>
	/// Falls back to 100 for any file without a recorded size. That is the same value Load computes
	/// for a table entry of 960: 960 / 960 * 100 = 100.
	/// </summary>
	public float GetSize(string key)
	{
		if (size.ContainsKey(key)) {
			return size [key];
		} else {
			return 100;
		}
	}

	/// <summary>
	/// Only resets the shared flag; a failure from any earlier Load is reported by IsError until
	/// this runs.
	/// </summary>
	public void ErrorClear()
	{
		Debug.Log ("----- ServerLoading ------");
		isError = false;
	}

	public bool IsError()
	{
		if (isError) { Debug.Log ("----- ServerErrorHappen!! ------"); }
		return isError;
	}

	/// <summary>
	/// Destroys this object but leaves ins and the static caches as they are. Unity's overloaded
	/// comparison treats a destroyed object as null, so a later ServerManager's Awake would take
	/// the else branch, become ins and replace the caches with empty ones.
	/// </summary>
	public void Cancel()
	{
		Destroy (gameObject);
	}

	/// <summary>
	/// ファイルをダウンロードしてimg/se/bgm[file]に入れる
	/// </summary>
	/// <param name="type">Img/SE/BGM</param>
	/// <param name="file">ディレクトリから入ったファイル名</param>
	/// <param name="option">ロード時のオプション</param>
	public IEnumerator Load(string type, string file, string option = "")
	{
        // type is used both as the server folder and to pick the cache. Only the file part is
        // percent-encoded; for example, a space in the name becomes %20.
        string url = base_url + type + "/" + Uri.EscapeDataString(file);
		// For images the caller's option is overwritten by one derived from the table, and a size
		// is recorded even when the image is already cached.
		if (type=="Img"){
			// A file with no entry comes back as an empty string, which Split turns into a single
			// empty element.
			string[] ggc = GetGeneralCommon(file).Split(':');
			// No entry gives a top-left pivot and no size, so GetSize later returns 100.
			if (ggc[0] == "") {
				option = "topleft";
			} else if (ggc.Length == 2) {
				option = "center";
				// This check is needed because Dictionary.Add throws on a key that is already
				// present, which repeated loads of one image would otherwise hit.
				if (!size.ContainsKey(file)) {
					size.Add(file, (960f / int.Parse(ggc[1])) * 100f);
				}
			} else {
				option = "topleft";
				if (!size.ContainsKey(file)) {
					// int.Parse throws on text that is not a whole number, which ends the
					// coroutine before any download. The division is done in float, so a 0 would
					// give an infinite size.
					size.Add(file, (960f / int.Parse(ggc[0])) * 100f);
				}
			}
		}

		// An already cached file needs no fetch, but the pivot and size step above has still run
		// for it.
		if (IsAlready(type, file)) {
			yield break;
		}
		
		// The WWW is disposed when this block ends, after the asset has been taken out of it.
		using(WWW www = new WWW(url)) {
			// Suspends the coroutine until the request has finished, whether it succeeded or
			// failed.
			yield return www; 
			// The exception ends the coroutine, so nothing is cached for this file. The flag is
			// set first so that callers polling IsError can see the failure.
			if(www.error != null){
				isError = true;
				throw new Exception("download error\n"+www.error+"\n"+url);
			}

			// Checked again because another Load of the same file may have finished while this one
			// waited, and Add below would then throw on the duplicate key.
			if (IsAlready(type, file)) {
				yield break;
			}

			// A type other than Img, SE or BGM is downloaded but not cached. Since IsAlready
			// reports false for it, every call fetches it again.
			switch(type) {
			case "Img":
				Texture2D tex = www.texture;
				// The pivot uses Unity's normalised sprite coordinates: (0, 1) is the top-left
				// corner and (0.5, 0.5) the centre. Top-left remains the default for any other
				// option.
				Vector2 vec = new Vector2(0.0f, 1.0f);
				if (option == "topleft") { vec = new Vector2(0.0f, 1.0f); }
				if (option == "center") { vec = new Vector2(0.5f, 0.5f); }
				
				// The sprite covers the whole downloaded texture, with the pivot chosen above.
				Sprite sprite = Sprite.Create(tex, new Rect(0.0f, 0.0f, tex.width, tex.height), vec);
				sprite.name = file;
				img.Add(file, sprite);
				break;
			case "SE":
				// Requests a two-dimensional clip that is fully loaded rather than streamed; BGM
				// below asks for a streamed one instead.
				AudioClip ac = www.GetAudioClip(false, false);
				ac.name = file;
				se.Add(file, ac);
				break;
			case "BGM":
				AudioClip ac2 = www.GetAudioClip(false, true);
				ac2.name = file;
				bgm.Add(file, ac2);
				break;
			}
		}

        // Reached only after an actual download, because every cached path has already left
        // through yield break.
        Debug.Log("初めてダウンロードしました！" + type + file);
    }

	/// <summary>
	/// Reports whether the cache matching type holds file. Unknown types report false, so Load
	/// never skips them.
	/// </summary>
	public bool IsAlready(string type, string file)
	{
		bool isloaded = false;
		switch(type) {
		case "Img":
			if (img.ContainsKey(file)) { isloaded = true; }
			break;
		case "SE":
			if (se.ContainsKey(file)) { isloaded = true; }
			break;
		case "BGM":
			if (bgm.ContainsKey(file)) { isloaded = true; }
			break;
		}
		return isloaded;
	}

	/// <summary>
	/// Sizeの取得
	/// </summary>
	/// <returns>The general common.</returns>
	/// <param name="key">Key.</param>
	public string GetGeneralCommon(string key)
	{
		if (generalCommon.ContainsKey(key)) {
			return generalCommon[key];  
		} else {
			return "";
		}
	}

	/// <summary>
	/// Called once, from the first instance's Awake. Add throws on a repeated key, so each file
	/// name may appear only once in this list.
	/// </summary>
	private void InitGeneralCommon() {
		// Keys have to match Load's file argument exactly, extension included. Every value here is
		// a whole number with no colon, so each one takes Load's single-part branch.
		generalCommon = new Dictionary<string, string>();
		generalCommon.Add("common501.png", "960");
		generalCommon.Add("common502.png", "960");
		generalCommon.Add("common503.png", "960");
		generalCommon.Add("common504.png", "960");
		generalCommon.Add("common505.png", "960");
		generalCommon.Add("common506.png", "960");
		generalCommon.Add("common507.png", "960");
		generalCommon.Add("common508.png", "960");
		generalCommon.Add("common509.png", "960");
		generalCommon.Add("common510.png", "960");
		generalCommon.Add("common511.png", "960");
		generalCommon.Add("common512.png", "960");
		generalCommon.Add("common513.png", "960");
		generalCommon.Add("common514.png", "960");
		generalCommon.Add("common515.png", "960");
		generalCommon.Add("common516.png", "960");
		generalCommon.Add("common517.png", "960");
		generalCommon.Add("common518.png", "960");
		generalCommon.Add("common519.png", "960");
		generalCommon.Add("common520.png", "960");
		generalCommon.Add("common521.png", "960");
		generalCommon.Add("common522.png", "960");
		generalCommon.Add("common523.png", "960");
		generalCommon.Add("common524.png", "960");
		generalCommon.Add("common525.png", "960");
		generalCommon.Add("common526.png", "960");
		generalCommon.Add("common527.png", "960");
		generalCommon.Add("common528.png", "960");
		generalCommon.Add("common529.png", "960");
		generalCommon.Add("common530.png", "960");
		generalCommon.Add("common531.png", "960");
		generalCommon.Add("common532.png", "960");
		generalCommon.Add("common533.png", "960");
		generalCommon.Add("common534.png", "960");
		generalCommon.Add("common535.png", "960");
		generalCommon.Add("common536.png", "960");
		generalCommon.Add("common537.png", "960");
		generalCommon.Add("common538.png", "960");
		generalCommon.Add("common539.png", "960");
		generalCommon.Add("common540.png", "960");
		generalCommon.Add("common541.png", "960");
		generalCommon.Add("common542.png", "960");
		generalCommon.Add("common543.png", "960");
		generalCommon.Add("common544.png", "960");
		generalCommon.Add("common545.png", "960");
		generalCommon.Add("common546.png", "960");
		generalCommon.Add("common547.png", "960");
		generalCommon.Add("common548.png", "960");
		generalCommon.Add("common549.png", "960");
		generalCommon.Add("common550.png", "960");
		generalCommon.Add("common551.png", "960");
		generalCommon.Add("common552.png", "960");
		generalCommon.Add("common553.png", "960");
		generalCommon.Add("common554.png", "960");
		generalCommon.Add("common555.png", "960");
		generalCommon.Add("common556.png", "960");
		generalCommon.Add("common557.png", "960");
		generalCommon.Add("common558.png", "960");
		generalCommon.Add("common559.png", "960");
		generalCommon.Add("common560.png", "960");
		generalCommon.Add("common561.png", "960");
		generalCommon.Add("common562.png", "960");
		generalCommon.Add("common563.png", "960");
		generalCommon.Add("common564.png", "960");
		generalCommon.Add("common565.png", "960");
		// 1800 gives 960 / 1800 * 100, about 53.33.
		generalCommon.Add("common566.png", "1800");
		generalCommon.Add("common567.png", "1500");
		generalCommon.Add("common568.png", "2000");
		generalCommon.Add("common569.png", "2000");
		generalCommon.Add("common570.png", "1600");
		generalCommon.Add("common571.png", "1600");
		generalCommon.Add("common572.png", "1600");
		generalCommon.Add("common573.png", "1600");
		generalCommon.Add("common574.png", "1600");
		generalCommon.Add("common575.png", "1600");
		generalCommon.Add("common576.png", "1600");
		generalCommon.Add("common577.png", "1600");
		generalCommon.Add("common578.png", "1600");
		generalCommon.Add("common579.png", "1600");
		generalCommon.Add("common580.png", "1600");
		generalCommon.Add("common581.png", "1600");
		generalCommon.Add("common582.png", "1600");
		generalCommon.Add("common583.png", "960");
		generalCommon.Add("common584.png", "2000");
		generalCommon.Add("common585.png", "1100");
		generalCommon.Add("common586.png", "1100");
		generalCommon.Add("common587.png", "960");
		generalCommon.Add("common588.png", "960");
		generalCommon.Add("common589.png", "960");
		// 7000 gives 960 / 7000 * 100, about 13.71.
		generalCommon.Add("common590.png", "7000");
		generalCommon.Add("common591.png", "960");
		generalCommon.Add("common592.png", "960");
		generalCommon.Add("common593.png", "2000");
		generalCommon.Add("common594.png", "960");
		generalCommon.Add("common595.png", "960");
		generalCommon.Add("common596.png", "960");
		generalCommon.Add("common597.png", "960");
		generalCommon.Add("common598.png", "960");
		generalCommon.Add("common599.png", "960");
		generalCommon.Add("common600.png", "960");
		generalCommon.Add("common601.png", "960");
		generalCommon.Add("common602.png", "960");
		generalCommon.Add("common603.png", "960");
		generalCommon.Add("common604.png", "960");
		generalCommon.Add("common605.png", "1600");
		generalCommon.Add("common606.png", "960");
		generalCommon.Add("common607.png", "960");
		generalCommon.Add("common608.png", "960");
		generalCommon.Add("common609.png", "960");
		generalCommon.Add("common610.png", "960");
		generalCommon.Add("common611.png", "4000");
		generalCommon.Add("common612.png", "4000");
		generalCommon.Add("common613.png", "2700");
		generalCommon.Add("common614.png", "1300");
		generalCommon.Add("common615.png", "1300");
		generalCommon.Add("common616.png", "3500");
		generalCommon.Add("common617.png", "960");
		generalCommon.Add("common618.png", "960");
		generalCommon.Add("common619.png", "960");
		generalCommon.Add("common620.png", "960");
		generalCommon.Add("common621.png", "960");
		generalCommon.Add("common622.png", "960");
		generalCommon.Add("common623.png", "1800");
		generalCommon.Add("common624.png", "1800");
		generalCommon.Add("common625.png", "2000");
		generalCommon.Add("common626.png", "2500");
		generalCommon.Add("common627.png", "2500");
		generalCommon.Add("common628.png", "3000");
		generalCommon.Add("common629.png", "960");
		generalCommon.Add("common630.png", "960");
		generalCommon.Add("common631.png", "960");
		generalCommon.Add("common632.png", "960");
		generalCommon.Add("common633.png", "960");
		generalCommon.Add("common634.png", "1200");
		generalCommon.Add("common635.png", "1200");
		generalCommon.Add("common636.png", "1200");
		generalCommon.Add("common637.png", "2000");
		generalCommon.Add("common638.png", "960");
		generalCommon.Add("common639.png", "960");
		generalCommon.Add("common640.png", "3500");
		generalCommon.Add("common641.png", "3500");
		generalCommon.Add("common642.png", "2500");
		generalCommon.Add("common643.png", "1600");
		generalCommon.Add("common644.png", "1600");
		generalCommon.Add("common645.png", "1600");
		generalCommon.Add("common646.png", "1600");
		generalCommon.Add("common647.png", "960");
		// Values under 960 give sizes over 100: 960 / 800 * 100 = 120.
		generalCommon.Add("common648.png", "800");
		generalCommon.Add("common649.png", "2000");
		generalCommon.Add("common650.png", "960");
		generalCommon.Add("common651.png", "960");
		generalCommon.Add("common652.png", "2500");
		generalCommon.Add("common653.png", "2200");
		generalCommon.Add("common654.png", "960");
		generalCommon.Add("common655.png", "960");
		generalCommon.Add("common656.png", "960");
		generalCommon.Add("common657.png", "960");
		generalCommon.Add("common658.png", "960");
		generalCommon.Add("common659.png", "960");
		generalCommon.Add("common660.png", "2000");
		generalCommon.Add("common661.png", "1600");
		generalCommon.Add("common662.png", "1500");
		generalCommon.Add("common663.png", "1500");
		generalCommon.Add("common664.png", "2500");
		generalCommon.Add("common665.png", "1300");
		generalCommon.Add("common666.png", "960");
		generalCommon.Add("common667.png", "960");
		generalCommon.Add("common668.png", "2000");
		generalCommon.Add("common669.png", "960");
		generalCommon.Add("common670.png", "1600");
		generalCommon.Add("common671.png", "1600");
		generalCommon.Add("common672.png", "960");
		generalCommon.Add("common673.png", "960");
		generalCommon.Add("common674.png", "960");
		generalCommon.Add("common675.png", "960");
		generalCommon.Add("common676.png", "960");
		generalCommon.Add("common677.png", "960");
		generalCommon.Add("common678.png", "960");
		generalCommon.Add("common679.png", "960");
		generalCommon.Add("common680.png", "960");
		generalCommon.Add("common681.png", "1500");
		generalCommon.Add("common682.png", "960");
		generalCommon.Add("common683.png", "960");
		generalCommon.Add("common684.png", "2000");
		generalCommon.Add("common685.png", "2000");
		generalCommon.Add("common686.png", "3000");
		generalCommon.Add("common687.png", "960");
		generalCommon.Add("common688.png", "960");
		generalCommon.Add("common689.png", "960");
		generalCommon.Add("common690.png", "3000");
		generalCommon.Add("common691.png", "3000");
		generalCommon.Add("common692.png", "3000");
		generalCommon.Add("common693.png", "3500");
		generalCommon.Add("common694.png", "3000");
		generalCommon.Add("common695.png", "4500");
		generalCommon.Add("common696.png", "960");
		generalCommon.Add("common697.png", "2700");
		generalCommon.Add("common698.png", "1300");
		generalCommon.Add("common699.png", "960");
		generalCommon.Add("common700.png", "960");
		// This key ends in .jpg, so only a Load with exactly that name finds it.
		generalCommon.Add("common701.jpg", "960");
		generalCommon.Add("common702.png", "3000");
		generalCommon.Add("common703.png", "960");
		generalCommon.Add("common704.png", "960");
		generalCommon.Add("common705.png", "960");
		generalCommon.Add("common706.png", "960");
		generalCommon.Add("common707.png", "960");
		generalCommon.Add("common708.png", "960");
		generalCommon.Add("common709.png", "960");
		generalCommon.Add("common710.png", "960");
		generalCommon.Add("common711.png", "960");
		generalCommon.Add("common712.png", "960");
		generalCommon.Add("common713.png", "960");
		generalCommon.Add("common714.png", "960");
		generalCommon.Add("common715.png", "960");
		generalCommon.Add("common716.png", "960");
		generalCommon.Add("common717.png", "960");
		generalCommon.Add("common718.png", "960");
		// 960 / 400 * 100 = 240, the largest size produced by this table.
		generalCommon.Add("common719.png", "400");
		generalCommon.Add("common720.png", "3500");
		generalCommon.Add("common721.png", "960");
		generalCommon.Add("common722.png", "960");
		generalCommon.Add("common723.png", "960");
		generalCommon.Add("common724.png", "960");
		generalCommon.Add("common725.png", "960");
		generalCommon.Add("common726.png", "960");
		generalCommon.Add("common727.png", "960");
		generalCommon.Add("common728.png", "960");
		generalCommon.Add("common729.png", "960");
		generalCommon.Add("common730.png", "960");
		generalCommon.Add("common731.png", "960");
		generalCommon.Add("common732.png", "960");
		generalCommon.Add("common733.png", "960");
		generalCommon.Add("common734.png", "960");
		generalCommon.Add("common735.png", "960");
		generalCommon.Add("common736.png", "960");
		generalCommon.Add("common737.png", "960");
		generalCommon.Add("common738.png", "960");
		generalCommon.Add("common739.png", "960");
		generalCommon.Add("common740.png", "960");
		generalCommon.Add("common741.png", "960");
		generalCommon.Add("common742.png", "960");
		generalCommon.Add("common743.png", "960");
		generalCommon.Add("common744.png", "960");
		generalCommon.Add("common745.png", "960");
		generalCommon.Add("common746.png", "960");
		generalCommon.Add("common747.png", "960");
		generalCommon.Add("common748.png", "960");
		generalCommon.Add("common749.png", "960");
		generalCommon.Add("common750.png", "960");
		generalCommon.Add("common751.png", "960");
		generalCommon.Add("common752.png", "960");
		generalCommon.Add("common753.png", "960");
		generalCommon.Add("common754.png", "960");
		generalCommon.Add("common755.png", "960");
		generalCommon.Add("common756.png", "960");
		generalCommon.Add("common757.png", "960");
		generalCommon.Add("common758.png", "960");
		generalCommon.Add("common759.png", "960");
		generalCommon.Add("common760.png", "960");
		generalCommon.Add("common761.png", "960");
		generalCommon.Add("common762.png", "960");
		generalCommon.Add("common763.png", "960");
		generalCommon.Add("common764.png", "960");
		generalCommon.Add("common765.png", "960");
		generalCommon.Add("common766.png", "960");
		generalCommon.Add("common767.png", "960");
		generalCommon.Add("common768.png", "960");
		generalCommon.Add("common769.png", "960");
		generalCommon.Add("common770.png", "960");
		generalCommon.Add("common771.png", "960");
		generalCommon.Add("common772.png", "960");
		generalCommon.Add("common773.png", "960");
		generalCommon.Add("common774.png", "960");
		generalCommon.Add("common775.png", "960");
		generalCommon.Add("common776.png", "960");
		generalCommon.Add("common777.png", "960");
		generalCommon.Add("common778.png", "960");
		generalCommon.Add("common779.png", "960");
		generalCommon.Add("common780.png", "960");
		generalCommon.Add("common781.png", "960");
		generalCommon.Add("common782.png", "960");
		generalCommon.Add("common783.png", "960");
		generalCommon.Add("common784.png", "960");
		generalCommon.Add("common785.png", "960");
		generalCommon.Add("common786.png", "960");
		generalCommon.Add("common787.png", "960");
		generalCommon.Add("common788.png", "960");
		generalCommon.Add("common789.png", "960");
		generalCommon.Add("common790.png", "960");
		generalCommon.Add("common791.png", "960");
		generalCommon.Add("common792.png", "960");
		generalCommon.Add("common793.png", "960");
		generalCommon.Add("common794.png", "960");
		generalCommon.Add("common795.png", "960");
		generalCommon.Add("common796.png", "960");
		generalCommon.Add("common797.png", "960");
		generalCommon.Add("common798.png", "960");
		generalCommon.Add("common799.png", "960");
		generalCommon.Add("common800.png", "960");
		generalCommon.Add("common801.png", "960");
		generalCommon.Add("common802.png", "960");
		generalCommon.Add("common803.png", "960");
		generalCommon.Add("common804.png", "960");
		generalCommon.Add("common805.png", "960");
		generalCommon.Add("common806.png", "960");
		generalCommon.Add("common807.png", "960");
		generalCommon.Add("common808.png", "960");
		generalCommon.Add("common809.png", "960");
		generalCommon.Add("common810.png", "960");
		generalCommon.Add("common811.png", "960");
		generalCommon.Add("common812.png", "960");
		generalCommon.Add("common813.png", "960");
		generalCommon.Add("common814.png", "960");
		generalCommon.Add("common815.png", "960");
		generalCommon.Add("common816.png", "960");
		generalCommon.Add("common817.png", "960");
		generalCommon.Add("common818.png", "960");
		generalCommon.Add("common819.png", "960");
		generalCommon.Add("common820.png", "960");
		generalCommon.Add("common821.png", "960");
		generalCommon.Add("common822.png", "960");
		generalCommon.Add("common823.png", "1800");
		generalCommon.Add("common824.png", "1800");
		generalCommon.Add("common825.png", "1800");
		generalCommon.Add("common826.png", "1800");
		generalCommon.Add("common827.png", "1800");
		generalCommon.Add("common828.png", "960");
		generalCommon.Add("common829.png", "1600");
		generalCommon.Add("common830.png", "1600");
		generalCommon.Add("common831.png", "1600");
		generalCommon.Add("common832.png", "1600");
		generalCommon.Add("common833.png", "1600");
		generalCommon.Add("common834.png", "1600");
		generalCommon.Add("common835.png", "2500");
		generalCommon.Add("common836.png", "2500");
		generalCommon.Add("common837.png", "960");
		generalCommon.Add("common838.png", "2000");
		generalCommon.Add("common839.png", "2000");
		generalCommon.Add("common840.png", "1400");
		generalCommon.Add("common841.png", "1400");
		generalCommon.Add("common842.png", "960");
		generalCommon.Add("common843.png", "960");
		generalCommon.Add("common844.png", "960");
		generalCommon.Add("common845.png", "2000");
		generalCommon.Add("common846.png", "960");
		generalCommon.Add("common847.png", "960");
		generalCommon.Add("common848.png", "960");
		generalCommon.Add("common849.png", "960");
		generalCommon.Add("common850.png", "960");
		generalCommon.Add("common851.png", "960");
		generalCommon.Add("common852.png", "960");
		generalCommon.Add("common853.png", "960");
		generalCommon.Add("common854.png", "960");
		generalCommon.Add("common855.png", "960");
		generalCommon.Add("common856.png", "960");
		generalCommon.Add("common857.png", "960");
		generalCommon.Add("common858.png", "960");
		generalCommon.Add("common859.png", "960");
		generalCommon.Add("common860.png", "960");
		generalCommon.Add("common861.png", "960");
		generalCommon.Add("common862.png", "960");
		generalCommon.Add("common863.png", "960");
		generalCommon.Add("common864.png", "960");
		generalCommon.Add("common865.png", "960");
		generalCommon.Add("common866.png", "960");
		generalCommon.Add("common867.png", "960");
		generalCommon.Add("common868.png", "960");
		generalCommon.Add("common869.png", "960");
		generalCommon.Add("common870.png", "960");
		generalCommon.Add("common871.png", "2200");
		generalCommon.Add("common872.png", "960");
		generalCommon.Add("common873.png", "960");
		generalCommon.Add("common874.png", "960");
		generalCommon.Add("common875.png", "3500");
		generalCommon.Add("common876.png", "3000");
		generalCommon.Add("common877.png", "3000");
		generalCommon.Add("common878.png", "3000");
		generalCommon.Add("common879.png", "960");
		generalCommon.Add("common880.png", "3500");
		generalCommon.Add("common881.png", "3500");
		generalCommon.Add("common882.png", "1800");
		generalCommon.Add("common883.png", "3600");
		generalCommon.Add("common884.png", "3600");
		generalCommon.Add("common885.png", "1000");
		generalCommon.Add("common886.png", "1000");
		generalCommon.Add("common887.png", "2700");
		generalCommon.Add("common888.png", "2700");
		generalCommon.Add("common889.png", "4000");
		generalCommon.Add("common890.png", "960");
		generalCommon.Add("common891.png", "960");
		generalCommon.Add("common892.png", "960");
		generalCommon.Add("common893.png", "960");
		generalCommon.Add("common894.png", "960");
		generalCommon.Add("common895.png", "960");
		generalCommon.Add("common896.png", "960");
		generalCommon.Add("common897.png", "1400");
		generalCommon.Add("common898.png", "1600");
		generalCommon.Add("common899.png", "1200");
		generalCommon.Add("common900.png", "960");
		generalCommon.Add("common901.png", "960");
		generalCommon.Add("common902.png", "2600");
		generalCommon.Add("common903.png", "1600");
		generalCommon.Add("common904.png", "1600");
		generalCommon.Add("common905.png", "3000");
		generalCommon.Add("common906.png", "3000");
		generalCommon.Add("common907.png", "2500");
		generalCommon.Add("common908.png", "2500");
		// 9000 is the largest value here and gives the smallest size, 960 / 9000 * 100, about
		// 10.67.
		generalCommon.Add("common909.png", "9000");
		generalCommon.Add("common910.png", "2500");
		generalCommon.Add("common911.png", "960");
		generalCommon.Add("common912.png", "960");
		generalCommon.Add("common913.png", "960");
		generalCommon.Add("common914.png", "960");
		generalCommon.Add("common915.png", "960");
		generalCommon.Add("common916.png", "960");
		generalCommon.Add("common917.png", "960");
		generalCommon.Add("common918.png", "960");
		generalCommon.Add("common919.png", "960");
		generalCommon.Add("common920.png", "2000");
		generalCommon.Add("common921.png", "2500");
		generalCommon.Add("common922.png", "960");
		generalCommon.Add("common923.png", "1300");
		generalCommon.Add("common924.png", "1800");
		generalCommon.Add("common925.png", "1800");
		generalCommon.Add("common926.png", "1800");
		generalCommon.Add("common927.png", "960");
		generalCommon.Add("common928.png", "2200");
		generalCommon.Add("common929.png", "960");
		generalCommon.Add("common930.png", "2200");
		generalCommon.Add("common931.png", "2200");
		generalCommon.Add("common932.png", "2200");
		generalCommon.Add("common933.png", "960");
		generalCommon.Add("common934.png", "960");
		generalCommon.Add("common935.png", "960");
		generalCommon.Add("common936.png", "1200");
		generalCommon.Add("common937.png", "1200");
		generalCommon.Add("common938.png", "1200");
		generalCommon.Add("common939.png", "1800");
		generalCommon.Add("common940.png", "960");
		generalCommon.Add("common941.png", "960");
		generalCommon.Add("common942.png", "960");
		generalCommon.Add("common943.png", "1500");
		generalCommon.Add("common944.png", "1500");
		generalCommon.Add("common945.png", "1500");
		generalCommon.Add("common946.png", "1500");
		generalCommon.Add("common947.png", "1500");
		generalCommon.Add("common948.png", "960");
		generalCommon.Add("common949.png", "960");
		generalCommon.Add("common950.png", "960");
		generalCommon.Add("common951.png", "960");
		generalCommon.Add("common952.png", "1600");
		generalCommon.Add("common953.png", "960");
		generalCommon.Add("common954.png", "1600");
		generalCommon.Add("common955.png", "960");
		generalCommon.Add("common956.png", "1500");
		generalCommon.Add("common957.png", "1300");
		generalCommon.Add("common958.png", "1300");
		generalCommon.Add("common959.png", "2000");
		generalCommon.Add("common960.png", "1000");
		generalCommon.Add("common961.png", "2000");
		generalCommon.Add("common962.png", "2000");
		generalCommon.Add("common963.png", "2000");
		generalCommon.Add("common964.png", "2000");
		generalCommon.Add("common965.png", "2000");
		generalCommon.Add("common966.png", "2000");
		generalCommon.Add("common967.png", "2000");
		generalCommon.Add("common968.png", "2000");
		generalCommon.Add("common969.png", "2000");
		generalCommon.Add("common970.png", "2000");
		generalCommon.Add("common971.png", "2000");
		generalCommon.Add("common972.png", "1500");
		generalCommon.Add("common973.png", "1500");
		generalCommon.Add("common974.png", "1500");
		generalCommon.Add("common975.png", "1300");
		generalCommon.Add("common976.png", "960");
		generalCommon.Add("common977.png", "960");
		generalCommon.Add("common978.png", "1100");
		generalCommon.Add("common979.png", "1100");
		generalCommon.Add("common980.png", "960");
		generalCommon.Add("common981.png", "960");
		// An image not listed anywhere in this method loads with a top-left pivot and GetSize's
		// fallback of 100.
		generalCommon.Add("common982.png", "960");
	}

}
