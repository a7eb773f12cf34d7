/*
 * Runs a start countdown. Stopcam waits 4 s, shows shwtext and starts LoseTime, which lowers
 * Timeleft once a second while Update shows it and writes "Go" at zero. After 5 more seconds it
 * hides the text and camera and enables dinocontrol, which Start disabled.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.SceneManagement;

public class UICounter : MonoBehaviour
{
    public GameObject dinocontrol;
    public Text countdown;
    public GameObject cam, shwtext;
    int cnt;
    public int Timeleft = 3;
    void Start()
    {
        // Coroutines are started by name so that StopCoroutine("LoseTime") can stop one by the
        // same name.
        StartCoroutine("Stopcam");
        dinocontrol.SetActive(false);
        

    }
    void Update()
    {
        countdown.text = "" + Timeleft;
        if (Timeleft <= 0)
        {

            // With Timeleft at 3, it reaches 0 about 7 s after start, so "Go" shows about 2 s
            // before control is enabled at 9 s.
            StopCoroutine("LoseTime");

            countdown.text = "Go";
        }

    }
    IEnumerator LoseTime()
    {
        while (true)
        {
            yield return new WaitForSeconds(1);
            Timeleft--;

        }
    }

    IEnumerator Stopcam()
    {
        
        yield return new WaitForSeconds(4);
        shwtext.SetActive(true);
        StartCoroutine("LoseTime");
        yield return new WaitForSeconds(5);
        shwtext.SetActive(false);
        cam.SetActive(false);
        dinocontrol.SetActive(true);
        
       
    }
}
