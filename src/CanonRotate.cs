using UnityEngine;

public class CanonRotate : MonoBehaviour {

	// Update is called once per frame
	void Update () {

        // Turns the water cannon about its own position at 80 degrees per second while enabled,
        // frame-rate independent.
        transform.RotateAround(transform.position, Vector3.down, 80 * Time.deltaTime);

    }
}
