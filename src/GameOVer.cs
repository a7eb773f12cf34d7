using UnityEngine;

public class GameOVer : MonoBehaviour
{
    public GameObject gamoverpanel;

    // Start is called before the first frame update
    void Start()
    {
        gamoverpanel.SetActive(false);
    }

  

    private void OnTriggerEnter(Collider col)
    {
        if(col.gameObject.tag=="player")
        {
            gamoverpanel.SetActive(true);        
            // Freezing timeScale also stops Invoke timers such as DisableText's until it is reset.
            Time.timeScale = 0;
        }
    }
}
