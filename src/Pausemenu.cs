/*
 * Pause-menu buttons, chosen by string: pause and resume switch the panel and Time.timeScale,
 * while Next, Home and Restart load scenes.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Pausemenu : MonoBehaviour
{
    public GameObject pauspanel;
    public GameObject loaing;
    void Start()
    {
        // timeScale is global and stays 0 if a scene is loaded while paused, so it is set back to
        // 1 whenever this scene starts.
        Time.timeScale = 1;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void OnClickButton(string button)
    {
        switch(button)
        {
            case "pause":
                pauspanel.SetActive(true);
                Time.timeScale = 0;
                
                break;

            case "Resume":
                pauspanel.SetActive(false);
                Time.timeScale = 1;
                break;
            case "Next":
                SceneManager.LoadScene("GamePlay");
                break;
            case "Home":
                loaing.SetActive(true);
                SceneManager.LoadScene("MainMein");
                break;
            case "Restart":
                pauspanel.SetActive(false);
                loaing.SetActive(true);
                Time.timeScale = 1;
                SceneManager.LoadScene("GamePlay");
                break;

        }
    }

}
