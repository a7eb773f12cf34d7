/*
 * Level picker that unlocks levels 0 up to the saved JobDone value, stores the chosen level in
 * LevelSelected and loads GamePlay.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LevelSelection : MonoBehaviour
{
    public GameObject[] unlock;
    public GameObject loading;
    int jobdone;
    public Text totalbons;
    public Button[] play = new Button[10];
    void Start()
    {
        jobdone = PlayerPrefs.GetInt("JobDone");
        // The loop includes JobDone, so JobDone 3 opens levels 0 to 3; unlock and play need at
        // least JobDone+1 entries.
        for (int i = 0; i <= jobdone; i++)
        {

            unlock[i].SetActive(false);
            play[i].interactable = true;
        }

        totalbons.text = string.Empty + PlayerPrefs.GetInt("Bones");
    }



    public void ButtonClicked(int jobselect)
    {

        if (jobselect <= jobdone)
        {
            // unlock needs at least ten entries; all ten are cleared so only the chosen one stays
            // active.
            for (int i = 0; i < 10; i++)
            {
                unlock[i].SetActive(false);
            }
            unlock[jobselect].SetActive(true);

            PlayerPrefs.SetInt("LevelSelected",jobselect);
        }
        else
        {
                unlock[jobselect].SetActive(false);
        }


    }

    public void Loading()
    {
        loading.SetActive(true);
        SceneManager.LoadScene("GamePlay");
    }
}
