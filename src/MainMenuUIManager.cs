using UnityEngine;
using UnityEngine.SceneManagement;

public class MainMenuUIManager : MonoBehaviour
{

    private AudioSource clickSound;
    void Start()
    {
        clickSound = GameObject.Find("SoundManager").GetComponent<AudioSource>();
    }
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Escape never leaves this scene directly; it only asks the popup manager for the quit
            // prompt.
            GameObject.Find("PopupManager").GetComponent<PopUpManager>().displayApplicationQuitPopup();

        }
    }

    public void StartGame()
    {
        clickSound.Play();
        SceneManager.LoadScene("LevelSelect");
        // Hidden on leaving the main menu; MainMenuScriptManager.BackToMain shows it again on
        // return.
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
