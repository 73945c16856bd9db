using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class LevelResult : MonoBehaviour {
    public GameObject nextBtn;
    AudioSource clickSound;
    void Start () {
        // Hides Next when the stored level is 10. On completion the game has already advanced this
        // value by one.
        if(PlayerPrefs.GetInt("Currentlevel").Equals(10)){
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
