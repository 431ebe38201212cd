/*
 * A hit clears G.isBackPause and destroys the parent object.
 */
using UnityEngine;

public class SelectHintClose : MonoBehaviour
{

    void HitRoutine()
    {
        G.isBackPause = false;
        Destroy(transform.parent.gameObject);
    }

}
