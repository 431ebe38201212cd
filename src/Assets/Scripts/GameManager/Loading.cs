/*
 * Starts a stage or shows the ending. When entered with G.stage equal to G.MAXSTAGE + 1, Start
 * sets up the ending objects and music and returns without loading anything. Otherwise it advances
 * G.stage, saves the cleared-stage value and starts GetStageDataLocal to read that stage's CSV
 * into G.wwwText. Update waits for the coroutine to set G.isLoadedStage and then switches to the
 * GamePlay scene. In ending mode it instead passes taps to the hit object through a "HitRoutine"
 * message.
 */
using UnityEngine;
using System.Collections;

public class Loading : MonoBehaviour
{

    private bool isEnding = false;
    public GUISkin skin;
    public GameObject stageComplete;
    public GameObject blackFill;

    private float timer;

    private string storyText = string.Empty;

    private GUIStyle style;
    private GUIStyleState styleState;
    private int cntNewLine;


    private void Start()
    {
        // These flags are reset first because Update checks them from its first frame; a leftover
        // G.isLoadedStage from an earlier load would switch scenes before the new CSV is read.
        timer = 0f;

        G.isLoadedStage = false;
        isEnding = false;
        G.isBackPause = false;
        G.isHint = false;
        G.isGetPointTapjoy = false;

        // エンディング設定
        if (G.stage == G.MAXSTAGE + 1)
        {
            // Ending branch: the font scales with screen width, so a 1080-wide screen gets 48 and
            // a 720-wide screen gets 32.
            style = new GUIStyle();
            style.wordWrap = true;
            styleState = new GUIStyleState();
            style.fontSize = 48 * Screen.width / 1080;
            style.normal = styleState;

            storyText = string.Empty;

            isEnding = true;
            Instantiate(stageComplete, new Vector3(0, 0.53f, -9), Quaternion.identity);

            GameObject obj = Instantiate(Resources.Load("Prefabs/endhing")) as GameObject;
            obj.transform.position = new Vector3(0f, 0f, -9.1f);

            SoundManager.Instance.StopSE();
            if (G.playingBGM != 1)
            {
                G.playingBGM = 1;
                SoundManager.Instance.StopBGM();
                SoundManager.Instance.PlayBGM(G.playingBGM);
            }

            // Returning here skips the stage increment and the CSV load, so G.isLoadedStage stays
            // false and Update only handles ending taps.
            return;
        }

        // Clamping to 0 makes the increment below give stage 1. An entry value of 3 becomes 4 and
        // loads stage4.csv.
        if (G.stage < 1)
        {
            G.stage = 0;
        }

        G.stage++;
        // With clearStage 2, entering stage 4 raises clearStage to 4, while stage 3 leaves it at
        // 2.
        if (G.stage > G.clearStage + 1)
        {
            G.clearStage = G.stage;
        }

        PlayerPrefs.SetInt("stage", G.clearStage);

        StartCoroutine(GetStageDataLocal());

    }

    private void Update()
    {
        if (Input.GetKey(KeyCode.Escape) && !G.isBackPause)
        {
            Application.LoadLevel("Title");
        }

        // While G.isIndooorsShow is set, the scene switch waits until at least 0.7 s have passed,
        // even if the data is already loaded.
        if (G.isIndooorsShow)
        {

            timer += Time.deltaTime;
            if (timer < 0.7f)
            {
                return;
            }
        }

        if (G.isLoadedStage)
        {
            Instantiate(blackFill, new Vector3(0, 0, -9.9f), Quaternion.identity);
            Application.LoadLevel("GamePlay");
        }
        else if (isEnding)
        {
            if (G.TouchBegan())
            {
                RaycastHit2D hit = G.JudgeHit();
                if (hit)
                {
                    hit.collider.gameObject.SendMessage("HitRoutine");
                }
            }
        }
    }

    IEnumerator GetStageDataLocal()
    {
        string filepath = string.Empty;
        if (G.isAndroid)
        {
            filepath = Application.streamingAssetsPath + "/stage" + G.stage + ".csv";
        }
        else
        {
            filepath = "file://" + Application.streamingAssetsPath + "/stage" + G.stage + ".csv";
        }

        WWW www = new WWW(filepath);
        yield return www;
        // "\n"[0] is the newline char, so G.wwwText holds one entry per CSV line.
        G.wwwText = www.text.Split("\n"[0]);

        // Entering Start with G.stage equal to G.MAXSTAGE increments it to G.MAXSTAGE + 1, so that
        // CSV is read and this branch picks ending mode unless G.isIndooorsShow is set.
        if (G.stage == G.MAXSTAGE + 1 && !G.isIndooorsShow)
        {
            isEnding = true;
        }
        else
        {
            G.isLoadedStage = true;
        }
    }
}
