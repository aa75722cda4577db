using UnityEngine;

public class LevelsHandlerLock : MonoBehaviour {

    public GameObject[] LockImages;
    int temp;

    // Use this for initialization
    void Start () {
        // Defaults to 1, so the first level is always unlocked.
        temp = PlayerPrefs.GetInt("levelNum", 1);

        for (int i = 0; i < temp; i++)
        {
            if(temp > i)
            {
                // Hides locks for the first levelNum entries; throws if levelNum exceeds the array
                // length.
                LockImages[i].SetActive(false);
            }
            
        }
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
