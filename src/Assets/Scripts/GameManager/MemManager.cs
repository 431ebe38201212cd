/*
 * Keeps one object alive across scenes that draws used heap in MB against total system memory in
 * the top-left corner.
 */
using UnityEngine;

public class MemManager : MonoBehaviour
{

    public GUISkin skin;
    static bool isInstance = false;

    void Awake()
    {
        DontDestroyOnLoad(gameObject);
    }
    void Start()
    {
        if (isInstance)
        {
            Destroy(gameObject);
            return;
        }
        isInstance = true;
    }

    void OnGUI()
    {
        GUI.skin = skin;
        // Integer division truncates, so 1.9 MB of heap shows as 1.
        string mem = (Profiler.usedHeapSize / (1024 * 1024)) + " / " + SystemInfo.systemMemorySize + " MB";
        GUI.Label(new Rect(0, 0, Screen.width, 60), mem);
    }
}
