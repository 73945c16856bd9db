using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class LevelResult : MonoBehaviour {
    public GameObject nextBtn;
    AudioSource clickSound;
    void Start () {
        // Hides Next after the last level, 10: on completion the game has already advanced the stored
        // level by one, to 11.
        if(PlayerPrefs.GetInt("Currentlevel").Equals(11)){
            nextBtn.SetActive(false);
        }
        // The object is found by name and must exist when this scene starts.
        clickSound = GameObject.Find("SoundManager").GetComponent<AudioSource> ();
         GameObject.Find("AdsInappManager").GetComponent<AdsInappManager>().showInterstitialAd();
        GameObject.Find("CrossPromotion").GetComponent<CrossPromotion>().showCPInterstatial();
    }

    public void NextLevel(){
        clickSound.Play();
        // Currentlevel was already advanced, so this loads the next level.
        SceneManager.LoadScene("Loading");
    }

    public void Replay(){
        clickSound.Play();
        // After a completion the stored level was already advanced, so step back to replay it.
        if(SceneManager.GetActiveScene().name.Equals("levelComplete")){
            PlayerPrefs.SetInt("Currentlevel",PlayerPrefs.GetInt("Currentlevel")-1);
        }
        SceneManager.LoadScene("MainGame");
    }
    public void MoreGames(){
        GameObject.Find("AdsInappManager").GetComponent<AdsInappManager>().showMoreApps();
        clickSound.Play();
    }

    public void MainMenu(){
        clickSound.Play();
        SceneManager.LoadScene("MainMenu");
        GameObject.Find("CrossPromotion").GetComponent<CrossPromotion>().showCPIcon();

    }
}
