using UnityEngine;

public class GarageRotate : MonoBehaviour {


    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

        // Rotates about its own position at 80 degrees per second, frame-rate independent.
        transform.RotateAround(transform.position, Vector3.down, 80 * Time.deltaTime);

    }
}
