/*
 * Runs the title scene. Start shows an interstitial on every second visit, counted in a static
 * field. Update starts the title BGM once the SoundManager has loaded it, then sends taps to the
 * hit object's "HitRoutine" when G.isTitleInit is set.
 */
using UnityEngine;

public class Title : MonoBehaviour
{

    private bool isStart;
	public bool isTitleMute;

    static int adCount = 1;

    private void Start()
    {
        isStart = true;

        G.isDestroyTitle = false;
        G.isIndooorsShow = false;

        // adCount starts at 1, so the first visit reaches 2, shows the ad and resets to 0; the
        // next visit reaches only 1, and the one after that shows it again.
        adCount++;
        if (adCount >= 2)
        {
            iAD.instance.interstitial();
            adCount = 0;
        }
    }

    private void Update()
    {
        if (SoundManager.Instance.isBGMLoaded && isStart)
        {
            SoundManager.Instance.StopSE();
            // 既にタイトルBGMが再生していなければ再生
            if (G.playingBGM != 1)
            {
                SoundManager.Instance.StopBGM();
				if (!isTitleMute) {
	                G.playingBGM = 1;
	                SoundManager.Instance.PlayBGM(G.playingBGM);
				}
            }
            // Clearing isStart makes the BGM check run once, on the first frame after loading
            // finishes.
            isStart = false;
        }

        if (!G.isTitleInit)
        {
            return;
        }

        if (Input.GetKey(KeyCode.Escape))
        {
            iAD.instance.interstitialExit();
        }

        // A set G.isDestroyTitle uses up one frame: the flag is cleared and that frame's tap is
        // ignored.
        if (G.isDestroyTitle)
        {
            G.isDestroyTitle = false;
            return;
        }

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
