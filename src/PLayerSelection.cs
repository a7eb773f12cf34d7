/*
 * Shows the character saved by the selection screen among its children, along with the mission
 * object that matches LevelSelected. NextLevel only increments the stored level.
 */
using UnityEngine;

public class PLayerSelection : MonoBehaviour
{
    public GameObject[] charaterlist;
    private int index;
    public GameObject nextbtn;
    public GameObject[] MissionsP=new GameObject[10];
   
    private void Start()
    {
        index = PlayerPrefs.GetInt("charaerSelect");
        charaterlist = new GameObject[transform.childCount];
        for (int i = 0; i < transform.childCount; i++)
        {
            charaterlist[i] = transform.GetChild(i).gameObject;
        }
        foreach (GameObject go in charaterlist)
        {
            go.SetActive(false);
        }
        // The saved index must be less than the child count; this check only tests whether that
        // object exists.
        if (charaterlist[index])
        {
            charaterlist[index].SetActive(true);
        }
        ShowMission();
    }

    private void Update()
    {
        // Missions run from 0 to 9, so there is no next level to offer from 9 on.
        if (PlayerPrefs.GetInt("LevelSelected") >= 9)
        {
            nextbtn.SetActive(false);
        }
    }
    private void ShowMission()
    {
       int level = PlayerPrefs.GetInt("LevelSelected");
        for (int i = 0; i < MissionsP.Length; i++)
        {
            MissionsP[i].SetActive(false);
        }
        // LevelSelected must be within 0 to 9 to index the ten MissionsP slots.
        MissionsP[level].SetActive(true);
    }

    public void NextLevel()
    {
        PlayerPrefs.SetInt("LevelSelected", PlayerPrefs.GetInt("LevelSelected") + 1);
    }
}
