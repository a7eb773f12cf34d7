/*
 * Plays looping background music from Sounds[0] and a click from Sounds[1]. It stores the mute
 * choice under the PlayerPrefs key SoundMain, where 1 means muted, and shows Buton[0] or Buton[1]
 * as the two states of the music button.
 */
using UnityEngine;

public class SoundManger : MonoBehaviour {
    AudioSource audio;
    public AudioClip[] Sounds = new AudioClip[2];
    public GameObject[] Buton = new GameObject[2];
    // Use this for initialization
    void Start () {
        audio = GetComponent<AudioSource>();
        audio.loop = true;
        Play();
        // A stored mute is applied on start by muting the source and showing the muted button.
        if (PlayerPrefs.GetInt("SoundMain") == 1)
        {
            audio.mute = true;
            Buton[0].SetActive(true);
            Buton[1].SetActive(false);
        }
    }
    void Play() {
        audio.clip = Sounds[0];
        audio.Play();

        audio.loop = true;
        
    }
    public void MusicOnOf()
    {
        audio.mute = !audio.mute;
        if (PlayerPrefs.GetInt("SoundMain")==1)
        {
            PlayerPrefs.SetInt("SoundMain", 0);
            Buton[0].SetActive(false);
            Buton[1].SetActive(true);
            // Besides the source's mute flag, this toggles AudioListener.pause, which pauses all
            // audio in the scene.
            AudioListener.pause = false;
        }
        else
        {
            PlayerPrefs.SetInt("SoundMain", 1);
            AudioListener.pause = true;
            Buton[0].SetActive(true);
            Buton[1].SetActive(false);
        }
      

    }
    public void ButtonClickSound() {
        // Clicks sound only while the stored flag is 0.
        if (PlayerPrefs.GetInt("SoundMain") == 0)
        {
            audio.PlayOneShot(Sounds[1]);
        }
    }
}
