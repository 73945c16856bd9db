using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class Loading : MonoBehaviour {

	
	// Update is called once per frame
	void Update () {
		// Scene build index 3 is polled every frame until it is fully streamed.
		if(Application.GetStreamProgressForLevel(3) == 1f)
        {
            // Pause leaves timeScale at 0, and it carries across scene loads.
            Time.timeScale = 1;
            SceneManager.LoadScene("MainGame");
        }
	}
}
