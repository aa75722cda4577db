/*
 * Walks this object toward the first object tagged StaffTarget every frame, facing it, until its
 * trigger touches that object, then stops and sets two Animator flags to change the animation.
 */
using UnityEngine;
public class MaleMoveAndSit : MonoBehaviour
{
    Transform target;
    bool ReachAtTaxi;
    float speed=2.0f;
	// Use this for initialization
	void Start () {
        target = GameObject.FindGameObjectWithTag("StaffTarget").transform;
    }
	
	// Update is called once per frame
	void Update () {
        if (!ReachAtTaxi)
        {
            transform.LookAt(target);
            var step = speed * Time.deltaTime;
            transform.position = Vector3.MoveTowards(transform.position, target.position, step);
        }
    }

    void OnTriggerEnter(Collider Other)
    {
        if (Other.gameObject.CompareTag("StaffTarget"))
        {
            // Nothing resets this flag, so once the target is reached the object stays put for
            // good.
            ReachAtTaxi = true;
            
            GetComponent<Animator>().SetBool("ReachAtTaxi", true);
            GetComponent<Animator>().SetBool("TaxiReached", false);

        }


    }
}
