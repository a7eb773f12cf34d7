/*
 * Shows the race result when an object tagged "player" enters this trigger. It reads the finishing
 * order from the positioning entries of the CheckPosition component on test. If the player is
 * first, it shows the win panel, adds 200 Bones in PlayerPrefs and calls LevelPlus. Otherwise it
 * shows the loss text with a place marker and hides the next button. Either way it then freezes
 * time.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class gameWin : MonoBehaviour
{
    public GameObject gamwinpanel,gamwintext,gamlostext,test,nextbnt;
    public GameObject[] postion;
    public GameObject gamwinext;

    // Start is called before the first frame update
    void Start()
    {
        // The result panel starts hidden and is shown only from OnTriggerEnter.
        gamwinpanel.SetActive(false);
      
       
       
    }


    private void OnTriggerEnter(Collider col)
    {
       
        if (col.gameObject.tag == "player")
        {
            // Entries 0, 1 and 2 are checked in that order, and the first one whose text equals
            // "Player" picks the branch. Any other place falls to the final else.
            if (test.gameObject.GetComponent<CheckPosition>().positioning[0].text=="Player")
            {
                print("Player name:" + test.gameObject.GetComponent<CheckPosition>().positioning[0].name);
                gamwinpanel.SetActive(true);
                gamwinext.SetActive(true);
                gamwintext.SetActive(true);
                // GetInt returns 0 when Bones was never saved, so the first win stores 200.
                PlayerPrefs.SetInt("Bones", PlayerPrefs.GetInt("Bones") + 200);
                LevelPlus();
            }
            else if(test.gameObject.GetComponent<CheckPosition>().positioning[1].text == "Player")
            {
                gamwinpanel.SetActive(true);
                gamlostext.SetActive(true);
                // postion[0] goes with positioning index 1, postion[1] with index 2 and postion[2]
                // with any later place, so postion needs at least three entries.
                postion[0].SetActive(true);
                gamwintext.SetActive(false);
                nextbnt.SetActive(false);
                gamwinext.SetActive(false);
                print("Player name:" + test.gameObject.GetComponent<CheckPosition>().positioning[0].name);
            }
            else if (test.gameObject.GetComponent<CheckPosition>().positioning[2].text == "Player")
            {
                gamwinpanel.SetActive(true);
                gamlostext.SetActive(true);
                postion[1].SetActive(true);
                nextbnt.SetActive(false);
                gamwintext.SetActive(false);
                gamwinext.SetActive(false);
                print("Player name:" + test.gameObject.GetComponent<CheckPosition>().positioning[0].name);
            }
            else
            {
                gamwinpanel.SetActive(true);
                gamlostext.SetActive(true);
                postion[2].SetActive(true);
                nextbnt.SetActive(false);
                gamwintext.SetActive(false);
                gamwinext.SetActive(false);
                print("Player name:" + test.gameObject.GetComponent<CheckPosition>().positioning[0].name);
            }
           
            // A timeScale of 0 stops scaled time and physics for both outcomes.
            Time.timeScale = 0;
            
        } 
    }

    public void LevelPlus()
    {
        // Progress only advances when replaying the newest unlocked level, up to the last one, 9;
        // winning an older level leaves JobDone unchanged, e.g. LevelSelected 3 and JobDone 3 makes
        // JobDone 4.
        if (PlayerPrefs.GetInt("LevelSelected") == PlayerPrefs.GetInt("JobDone") && PlayerPrefs.GetInt("JobDone") < 9)
        {
            PlayerPrefs.SetInt("JobDone", PlayerPrefs.GetInt("JobDone") + 1);
            print("JOB DONE :" + PlayerPrefs.GetInt("JobDone"));
        }
    }   
    
}
