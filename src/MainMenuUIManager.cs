/*
 * Runs the main menu: Start writes one time limit for levels 1 to 10 into PlayerPrefs and finds
 * the shared click sound, Escape asks the popup manager for the quit prompt, and the buttons play
 * the click and go to the level-select scene or call the ad manager's more-apps, rate and privacy
 * actions.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainMenuUIManager : MonoBehaviour
{

    // Every level's time limit in seconds, written here, in the first scene, before a level reads it.
    public float levelTime = 60;
    private AudioSource clickSound;
    void Start()
    {
        for (int level = 1; level <= 10; level++)
        {
            // Keys run level1Time to level10Time, each overwritten with levelTime every time this
            // menu starts.
            PlayerPrefs.SetFloat("level" + level + "Time", levelTime);
        }
        clickSound = GameObject.Find("SoundManager").GetComponent<AudioSource>();
    }
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            GameObject.Find("PopupManager").GetComponent<PopUpManager>().displayApplicationQuitPopup();

        }
    }

    public void StartGame()
    {
        clickSound.Play();
        SceneManager.LoadScene("LevelSelect");
        GameObject.Find("CrossPromotion").GetComponent<CrossPromotion>().hideCPIcon();
    }

    public void MoreGames()
    {
        clickSound.Play();
        GameObject.Find("AdsInappManager").GetComponent<AdsInappManager>().showMoreApps();
    }

    public void RateUs()
    {
        clickSound.Play();
        GameObject.Find("AdsInappManager").GetComponent<AdsInappManager>().showRateUs();
    }
    public void PrivacyButtonPressed()
    {
        GameObject.Find("AdsInappManager").GetComponent<AdsInappManager>().ShowPrivacyPolicy();
    }
}
