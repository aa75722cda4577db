using UnityEngine;

/// <summary>
/// Holds no behaviour; its methods are empty.
/// </summary>
public class Staff1Animation : MonoBehaviour {
    

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
