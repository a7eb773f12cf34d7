/*
 * Shop screen that treats each child object as a dinosaur, shows one at a time and lets the player
 * buy indices 1 to 3 with bones. Start sets the stored balance to 1500 and shows the saved
 * selection. Update redraws the balance and switches between the buy and play buttons from the
 * Dino1..3 purchase flags in PlayerPrefs. buDino spends bones and sets a flag, while the balance
 * and chosen index reach PlayerPrefs only when Confirm runs.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class CharaterSelecion : MonoBehaviour
{
    public GameObject[] charaterlist;
    private int index;
    private int bones;
    public GameObject buyButton, play;
    private int isdinosold;
    public Text bonesamount,bonesamount1 ;
    public Text dinoprice;
    /// <summary>
    /// posno is the index shown by Start; it stays fixed while index moves.
    /// </summary>
    int posno;
    public GameObject Message;
    void Start()
    {
        Time.timeScale = 1;
        charaterlist = new GameObject[transform.childCount];
        PlayerPrefs.SetInt("Bones", 1500);
        posno = PlayerPrefs.GetInt("charaerSelect");
        index = posno;
        bones = PlayerPrefs.GetInt("Bones");
        for (int i = 0; i < transform.childCount; i++)
        {
            charaterlist[i] = transform.GetChild(i).gameObject;
        }
        foreach (GameObject go in charaterlist)
        {
            go.SetActive(false);
        }
            // The saved index must be less than the child count; this check only tests whether
            // that object still exists.
            if (charaterlist[posno])
            {
                charaterlist[posno].SetActive(true);
            }

    }

    private void Update()
    {
        bonesamount.text = String.Empty + bones;
        bonesamount1.text = String.Empty + bones;
        // Index 0 has no price branch, so it always reaches the else and can be played without
        // buying.
        if (index == 1 && PlayerPrefs.GetInt("Dino1") != 1)
        {
            buyButton.SetActive(true);
            dinoprice.text = "1000";
            play.SetActive(false);
        }
        else if (index == 2 && PlayerPrefs.GetInt("Dino2") != 1)
        {
            buyButton.SetActive(true);
            dinoprice.text = "500";
            play.SetActive(false);
        }

        else if (index == 3 && PlayerPrefs.GetInt("Dino3") != 1)
        {
            buyButton.SetActive(true);
            dinoprice.text = "300";
            play.SetActive(false);
        }
        else
        {
            buyButton.SetActive(false);
            play.SetActive(true);
        }
    }

    public void buDino()
    {
        // Only one of the three ifs can match the current index; a failed purchase shows Message
        // for one second.
        if (index == 1 && bones >= 1000)
        {
            bones = bones - 1000;
            buyButton.gameObject.SetActive(false);
            PlayerPrefs.SetInt("Dino1", 1);
        }
        else if(index == 1 && bones < 1000)
        {
            print("not enough money1");
            showmessage();
        }
        if (index == 2 && bones >= 500)
        {
            
            bones = bones - 500;
            PlayerPrefs.SetInt("Dino2", 1);
            buyButton.gameObject.SetActive(false);
        }
        else if(index == 2 && bones < 500)
        {
            print("not enough money2");
            showmessage();
        }
        if (index == 3 && bones >= 300)
        {
            bones = bones - 300;
            PlayerPrefs.SetInt("Dino3", 1);
            buyButton.gameObject.SetActive(false);
        }
        else if(index == 3 && bones < 300)
        {
            print("not enough money3");
            showmessage();
        }

    }

    void showmessage()
    {
        Message.SetActive(true);
        print("psdfsd");
            // Invoke calls HideMessage by name after one second of scaled time, which runs because
            // Start set timeScale to 1.
            Invoke("HideMessage", 1f);
    }

    void HideMessage()
    {
        print("somthing");
        Message.SetActive(false);
    }


    public void leftBtn()
    {
        // posno is hidden too: it is the child that Start showed.
        charaterlist[index].SetActive(false);
        charaterlist[posno].SetActive(false);
        // Wraps around, so the item before index 0 is the last child.
        index--;
        if (index<0)
        {
            index = charaterlist.Length -1;
        }
        charaterlist[index].SetActive(true);
    }
    public void RightBtn()
    {
        charaterlist[index].SetActive(false);
        charaterlist[posno].SetActive(false);
        index++;
        if (index == charaterlist.Length)
        {
            index = 0;
        }
        charaterlist[index].SetActive(true);
    }
    public void Confirm()
    {
        PlayerPrefs.SetInt("Bones", bones);
        PlayerPrefs.SetInt("charaerSelect", index);
    }
}
