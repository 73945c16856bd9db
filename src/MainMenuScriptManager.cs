/*
 * Drives the level-select screen: Start shows a play button or a locked label per level from saved
 * unlock flags, Escape returns to the main menu, and picking a level saves it and loads the
 * Loading scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainMenuScriptManager : MonoBehaviour
{
    public GameObject[] btnPlay;
    public GameObject[] lockedText;
    private AudioSource clickSound;

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {

            BackToMain();
        }
    }
    void Start()
    {

        for (int i = 0; i < btnPlay.Length; i++)
        {
            // Entry i stands for level i + 2, so the first button reads Level2Lock; only a stored
            // 1 unlocks it, and a missing key reads 0, leaving it locked.
            if (PlayerPrefs.GetInt("Level" + (i + 2) + "Lock").Equals(1))
            {
                btnPlay[i].SetActive(true);
                lockedText[i].SetActive(false);
            }
            else
            {
                btnPlay[i].SetActive(false);
                lockedText[i].SetActive(true);
            }
        }
        clickSound = GameObject.Find("SoundManager").GetComponent<AudioSource>();
        GameObject.Find("AdsInappManager").GetComponent<AdsInappManager>().showInterstitialAd();
    }
    public void LevelSelect(int level)
    {
        clickSound.Play();
        PlayerPrefs.SetInt("Currentlevel", level);
        PlayerPrefs.Save();
        SceneManager.LoadScene("Loading") ;
    }
    public void BackToMain()
    {
        clickSound.Play();
        SceneManager.LoadScene("MainMenu");
        GameObject.Find("CrossPromotion").GetComponent<CrossPromotion>().showCPIcon();
    }

}
