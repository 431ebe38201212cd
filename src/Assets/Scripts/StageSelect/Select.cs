/*
 * Builds the stage-select scene. Start ensures the title BGM is playing, loads the icon sprites
 * and lays out the first page. Update pages through up to three pages of 20 icons, and sends an
 * unlocked stage's index to the Loading scene. The prev and next buttons also advance a hidden
 * sequence checked against G.selectSecret; twelve matching presses toggle test mode and save it.
 */
using UnityEngine;

public class Select : MonoBehaviour
{

    private Sprite[] sprites;

    public GameObject prefab;
    int page = 1;

    private void Start()
    {

        if (G.playingBGM != 1)
        {
            G.playingBGM = 1;
            SoundManager.Instance.StopBGM();
            SoundManager.Instance.PlayBGM(G.playingBGM);
        }

        sprites = Resources.LoadAll<Sprite>("stage_icon");
        makePage();

        SoundManager.Instance.StopSE();

        G.isIndooorsShow = true;

        // ゲーム側のテストモード
        G.selectCnt = 0;
    }

    private void Update()
    {

        if (Input.GetKey(KeyCode.Escape))
        {
            Application.LoadLevel("Title");
        }

        RaycastHit2D hit = G.JudgeHit();
        if (hit)
        {
            print(hit.collider.gameObject.name);

            // ページ送り
            if (hit.collider.gameObject.name == "bt_prev")
            {
                if (page > 1)
                {
                    page--;
                }

                // G.selectCnt indexes G.selectSecret, where 0 expects prev and 1 expects next. A
                // wrong button resets the count. After the twelfth match the count passes 11, so
                // test mode flips and the counter restarts.
                if (G.selectSecret[G.selectCnt] == 0)
                {
                    G.selectCnt++;
                    if (G.selectCnt > 11)
                    {
                        G.selectCnt = 0;

                        G.isTestMode = (G.isTestMode) ? false : true;
                        PlayerPrefs.SetInt("test", G.isTestMode ? 1 : 0);
                    }
                }
                else
                {
                    G.selectCnt = 0;
                }
                makePage();
                return;
            }

            if (hit.collider.gameObject.name == "bt_next")
            {
                if (page < 3)
                {
                    page++;
                }

                if (G.selectSecret[G.selectCnt] == 1)
                {
                    G.selectCnt++;
                    if (G.selectCnt > 11)
                    {
                        G.selectCnt = 0;

                        G.isTestMode = (G.isTestMode) ? false : true;
                        PlayerPrefs.SetInt("test", G.isTestMode ? 1 : 0);
                    }
                }
                else
                {
                    G.selectCnt = 0;
                }
                makePage();
                return;
            }


            // Any hit other than the two buttons must be named with an integer. makePage names
            // each icon with its zero-based index, so tapping icon "0" sets G.stage to 0, and
            // Loading then increments it to stage 1.
            int stageNo = int.Parse(hit.collider.gameObject.name);
            // This is the same rule that dims icons in makePage, so dimmed icons can't be opened.
            if (stageNo > G.clearStage)
            {
                return;
            }


            G.stage = stageNo;
            Application.LoadLevel("Loading");

        }

    }

    void makePage()
    {
        int line = 1;
        int col = 1;

        // Old icons are found by the "Jewel" tag, so the prefab must carry that tag or pages will
        // stack.
        GameObject[] jewels = GameObject.FindGameObjectsWithTag("Jewel");
        foreach (GameObject obj in jewels)
        {
            Destroy(obj);
        }

        // Page p covers indexes (p-1)*20 through p*20-1, so page 3 spans 40 to 59, cut short at
        // G.MAXSTAGE.
        for (int i = (page - 1) * 20; i < (page) * 20; i++)
        {
            if (i == G.MAXSTAGE)
            {
                break;
            }
            GameObject obj = Instantiate(prefab, new Vector3(96 * (col - 1), -140 * line, -0.1f), Quaternion.identity) as GameObject;
            SpriteRenderer rend = obj.GetComponent<SpriteRenderer>();
            rend.sprite = sprites[i];

            if (G.clearStage < i)
            {
                rend.color = new Color(0.3f, 0.3f, 0.3f);
            }

            obj.gameObject.name = string.Empty + i;
            col++;
            if (col > 5)
            {
                col = 1;
                line++;
            }
        }
    }
}
