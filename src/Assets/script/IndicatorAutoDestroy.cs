/*
 * Places the object half a unit past the main camera's z. Once time seconds have passed, it
 * schedules its own destruction five seconds later.
 */
using UnityEngine;

public class IndicatorAutoDestroy : MonoBehaviour
{
	public float time = 1f;
	public float timer;
    private bool isSetDestroyTime;

	void Start()
	{
        isSetDestroyTime = false;
		Vector3 pos = this.transform.position;
		pos.z = Camera.main.transform.position.z + 0.5f;
		this.transform.position = pos;
    }

	void Update()
	{
        if (isSetDestroyTime)
        {
            return;
        }

		timer += Time.deltaTime;
		if (timer > time) {
            // Destruction happens five seconds after this call. The flag stops the delayed destroy
            // from being scheduled again on later frames.
            Destroy(this.gameObject, 5);
            isSetDestroyTime = true; 
		}
	}
}
