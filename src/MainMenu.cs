/*
 * Runs the main menu's screens and their ad banners, keeping one banner position tied to each
 * panel. Start resets the time scale and shows the top-left banner, and may jump straight to level
 * selection. Picking a level stores its number in PlayerPrefs under "Level_num", shows the loading
 * panel, and after six seconds loads the GamePlay scene. Exit opens a confirm panel: Yes quits and
 * No restores the menu.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.SceneManagement;

public class MainMenu : MonoBehaviour {

    //Set the panels here
    public GameObject MainMenuPanel;
    public GameObject LevelSelectionPanel;
    public GameObject LoadingPanel;
    public GameObject QuitPanel;


    // Use this for initialization
    void Start () {

        adsManager.Instance.removeLargeAdTopRight();
        adsManager.Instance.showLargeAdTopLeft();
        
        // WaitForSeconds in LevelSelection counts scaled time, so a time scale of 0 carried into
        // this scene would stall the level load.
        Time.timeScale = 1;
        adsManager.Instance.showLargeAdTopLeft();
        adsManager.Instance.removeLargeAdBottomLeft();
        adsManager.Instance.removeLargeAdTopRight();

        // When returning with NextLevel set, jumps straight to level selection, after the menu's
        // banners so that OnPlay's layout stands.
        if (GamePlay.NextLevel)
        {
            OnPlay();
        }

    }

    void Awake()
    {


    }



    // Update is called once per frame
    void Update () {
        // Escape quits at once from any panel, without going through the confirm panel that OnExit
        // opens.
        if (Input.GetKeyDown(KeyCode.Escape))
        {

            Application.Quit();

        }

    }
    public void OnPlay()
    {

        MainMenuPanel.SetActive(false);

        adsManager.Instance.removeLargeAdTopLeft();
        adsManager.Instance.showLargeAdBottomLeft();

        LevelSelectionPanel.SetActive(true);
        
    }


    public void onLevelClick(int num)
    {
        adsManager.Instance.AdmobInter();
        // The number is stored as given, with no range check.
        PlayerPrefs.SetInt("Level_num", num);
        print("level number   " + PlayerPrefs.GetInt("Level_num"));

        LevelSelectionPanel.SetActive(false);
        adsManager.Instance.removeLargeAdBottomLeft();
        adsManager.Instance.showLargeAdTopRight();

        LoadingPanel.SetActive(true);
        StartCoroutine("LevelSelection");
    }
    /// <summary>
    /// The six-second wait keeps the loading panel on screen before LoadScene replaces this scene.
    /// </summary>
    IEnumerator LevelSelection()
    {
        yield return new WaitForSeconds(6f);
        LoadingPanel.SetActive(true);
        SceneManager.LoadScene("GamePlay");
    }

    //For Rate Us
    public void OnRateUs()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.policegangster.rescue.mission&hl=en");
    }
    // for more games
    public void MoreGames()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example%20Studio&hl=en");
    }
    ////////////////////// BackFromLevels /////////////////////
    public void BackFromLevels()
    {
        adsManager.Instance.AdmobInter();
        LevelSelectionPanel.SetActive(false);
        MainMenuPanel.SetActive(true);

        adsManager.Instance.removeLargeAdBottomLeft();
        adsManager.Instance.showLargeAdTopLeft();

    }
    ///////////////////////////////////////////////////////
    public void OnExit()


    {
        MainMenuPanel.SetActive(false);
        QuitPanel.SetActive(true);
        // No banner is shown while the quit panel is up; OnNo brings the top-left one back.
        adsManager.Instance.removeLargeAdTopLeft();
    }
    ///// EXIT PANEL ////////
    public void OnYes()
    {
        Application.Quit();
    }

    public void OnNo()
    {
        QuitPanel.SetActive(false);
        MainMenuPanel.SetActive(true);
        adsManager.Instance.showLargeAdTopLeft();

    }



}
