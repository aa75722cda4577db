/*
 * Mutes or unmutes music through the mixer's Music parameter and swaps the button sprite, saving
 * the choice in PlayerPrefs key Sound as 1 for off, 2 for on.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Audio;
public class SoundManager : MonoBehaviour {
    public Sprite  SoundOn, SoundOff;
    public Button Sound;
    public AudioMixer audio;
    
    bool isSoundOn=true;
	// Use this for initialization
	void Awake () {
        Time.timeScale = 1f;

        // Any other stored value, such as the default 0 on first run, leaves the mixer and sprite
        // as they are while isSoundOn stays true.
        if (PlayerPrefs.GetInt("Sound") == 1) {


            audio.SetFloat("Music", -80);
            Sound.image.sprite = SoundOff;
            isSoundOn = false;
        }
        else if(PlayerPrefs.GetInt("Sound") == 2)
        {
            audio.SetFloat("Music", 0);
            Sound.image.sprite = SoundOn;
            isSoundOn = true;
        }
    }
    /// <summary>
    /// Flips the current state and saves it, so Awake restores it on the next load.
    /// </summary>
    public void musicOnff() {

        if (isSoundOn)
        {
           

            audio.SetFloat("Music", -80);
            Sound.image.sprite = SoundOff;
            isSoundOn = false;
            PlayerPrefs.SetInt("Sound", 1);
        
            }
        
        else
        {
          
            audio.SetFloat("Music", 0);
            Sound.image.sprite = SoundOn;
            isSoundOn = true;
            PlayerPrefs.SetInt("Sound", 2);
        }
    }

    void Start () {
      
    }

    // Update is called once per frame
    void Update () {

    }

	
}
