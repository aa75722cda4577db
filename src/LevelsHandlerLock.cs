using UnityEngine;

public class LevelsHandlerLock : MonoBehaviour {

    public GameObject[] LockImages;
    int unlockedLevels;

    // Use this for initialization
    void Start () {
        // Defaults to 1, so the first level is always unlocked.
        unlockedLevels = PlayerPrefs.GetInt("levelNum", 1);

        for (int i = 0; i < unlockedLevels; i++)
        {
            if(unlockedLevels > i)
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
