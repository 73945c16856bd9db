/*
 * Runs one chase level: Start reads the stored current level and its time limit from PlayerPrefs,
 * then spawns thief cars, each sent along a path at a speed chosen per level. Every frame, Update
 * counts the timer down and checks the Cars list. An empty list while time remains completes the
 * level, saves progress and loads the completion scene. Running out of time loads the failure
 * scene. The pause, replay and menu handlers reset Time.timeScale because pausing sets it to zero.
 */
using System;
using System.Collections.Generic;
using System.Security;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using SWS;

public class ScriptManager : MonoBehaviour
{
    int totalCars;
    public PathManager path1;
    public PathManager path2;
    public PathManager path3;
    public PathManager path4;
    private splineMove splineProperties;
    float time;
    int level = -1;
    public Text timerText;
    public Text bustedCarsText;
    bool isTriggered;
    public GameObject thiefCar;
    public GameObject bike;
    public GameObject pausedScreen;
    /// <summary>
    /// Thieves spawned this level; the busted count is derived from how many entries have since
    /// been removed.
    /// </summary>
    public List<GameObject> Cars;

    AudioSource bgMusic;
    AudioSource clickSound;

    // Start is called before the first frame update
    void Start()
    {	
    	
        bgMusic = GameObject.Find("MusicManager").GetComponent<AudioSource>();
        clickSound = GameObject.Find("SoundManager").GetComponent<AudioSource>();
    	// Music is off during play and is turned back on by every exit path: complete, failed and
    	// main menu.
    	bgMusic.enabled = false;
    	
        Cars = new List<GameObject>();
        level = PlayerPrefs.GetInt("Currentlevel");
        // The time limit is read per level, so level 3 uses the key "level3Time".
        time = PlayerPrefs.GetFloat("level"+level+"Time");
        pausedScreen.SetActive(false);
        // A level outside 1–10 spawns no cars, so the first Update with time left counts it as
        // completed at once.
        if(level.Equals(1))
        {
            // The thief is created before InitiateLevel runs, because it is evaluated as an
            // argument.
            InitiateLevel(path1, 10, InstantiateThief());
        }
        else if(level.Equals(2))
        {
            InitiateLevel(path1, 10, InstantiateThief());
            InitiateLevel(path2, 10, InstantiateThief());
        }
        else if(level.Equals(3))
        {
            InitiateLevel(path3, 14, InstantiateThief());
        }
        else if(level.Equals(4))
        {
            InitiateLevel(path4, 14, InstantiateThief());
        }
        else if(level.Equals(5))
        {
            InitiateLevel(path2, 14, InstantiateThief());
            InitiateLevel(path3, 14, InstantiateThief());
        }
        else if(level.Equals(6))
        {
            InitiateLevel(path1, 18, InstantiateThief());
            InitiateLevel(path3, 18, InstantiateThief());
        }
        else if(level.Equals(7))
        {
            InitiateLevel(path3, 18, InstantiateThief());
            InitiateLevel(path2, 18, InstantiateThief());
            InitiateLevel(path4, 18, InstantiateThief());
        }
        else if(level.Equals(8))
        {
            InitiateLevel(path1, 18, InstantiateThief());
            InitiateLevel(path3, 18, InstantiateThief());
            InitiateLevel(path4, 18, InstantiateThief());
        }
        else if(level.Equals(9))
        {
            InitiateLevel(path1, 20, InstantiateThief());
            InitiateLevel(path3, 20, InstantiateThief());
            InitiateLevel(path4, 20, InstantiateThief());
        }
        else if(level.Equals(10))
        {
            InitiateLevel(path1, 20, InstantiateThief());
            InitiateLevel(path3, 20, InstantiateThief());
            InitiateLevel(path4, 20, InstantiateThief());
        }
        // This must run after all spawning so the total includes every thief.
        totalCars = Cars.Count;

        
    }

    void Update()
    {
        // caputering remaining thief cars
	    if(time > 0){
	            
	        if(Cars.Count.Equals(0)){
	        	Debug.Log("Level Completed");
	        	bgMusic.enabled = true;
	            // Advancing the stored level here is why the result screen's Replay steps it back
	            // by one.
	            PlayerPrefs.SetInt("Currentlevel",level+1);
	            PlayerPrefs.SetInt("Level"+(level+1)+"Lock",1);
	            PlayerPrefs.Save();
	            SceneManager.LoadScene("levelComplete");
	           
	        }
	        else{
	
	           // Seconds are zero-padded to two digits, so 65.3 shows as "Time: 1:05".
	           timerText.text = "Time: "+Mathf.Floor(time / 60) + ":"+ Mathf.Floor(time % 60).ToString("00");
	            time -= Time.deltaTime;
	        }

	        // With 3 thieves and 1 left, this shows "2/3".
	        bustedCarsText.text = "" + (totalCars-Cars.Count)+"/"+totalCars;

	    }
	    else{
            // This check runs again every frame, not once.
            Debug.Log("Level Failed");
            bgMusic.enabled = true;
            SceneManager.LoadScene("LevelFailed");
	    }

        if(Input.GetKeyDown(KeyCode.Escape))
        {
            TooglePauseScreen(true);
        }

    }


    void InitiateLevel(PathManager path, float speed, GameObject thief){
        // The shared field is overwritten on each call, so after Start it holds only the last
        // thief's mover.
        splineProperties = thief.GetComponent<splineMove>();
        splineProperties.pathContainer = path;
        // Placing the thief on the first waypoint puts it at the path's start.
        thief.transform.position = splineProperties.pathContainer.waypoints[0].position;
        splineProperties.onStart = true;
        splineProperties.speed = speed;
    }

    GameObject InstantiateThief(){
        // Spawned at the manager's own position; InitiateLevel then moves it onto its path.
        GameObject thiefCarObj = Instantiate(thiefCar, transform.position, transform.rotation);
        thiefCarObj.GetComponent<BustedLogic>().bike = bike;
        thiefCarObj.GetComponent<BustedLogic>().Manager = gameObject;
        Cars.Add(thiefCarObj);
        return thiefCarObj;
    }

    /// <summary>
    /// A time scale of zero makes Time.deltaTime zero, which freezes the countdown in Update.
    /// Escape only ever opens the pause screen.
    /// </summary>
    public void TooglePauseScreen(bool isPaused)
    {
        clickSound.Play();
        pausedScreen.SetActive(isPaused);
        if(isPaused)
        {
            Time.timeScale = 0;
            GameObject.Find("AdsInappManager").GetComponent<AdsInappManager>().showInterstitialAd();
        }
        else
        {
            Time.timeScale = 1;
        }
    }
    public void ReplayGame()
    {
        clickSound.Play();
        // Time.timeScale keeps its value across scene loads, so it is reset here in case the game
        // was paused.
        Time.timeScale = 1;
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

    public void MainMenu()
    {
        clickSound.Play();
        Time.timeScale = 1;
        bgMusic.enabled = true;
        SceneManager.LoadScene("MainMenu");
        GameObject.Find("CrossPromotion").GetComponent<CrossPromotion>().showCPIcon();
    }


}
