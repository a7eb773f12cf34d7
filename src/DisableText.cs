/*
 * Hides its own GameObject a set time, in seconds, after each enable, so it shows only briefly.
 */
using UnityEngine;

public class DisableText : MonoBehaviour
{
    public float time;
  

    private void Start()
    {
       
    }
    void OnEnable()
    {
        print("enabled");
        Invoke("Hide", time);
    }
    void Hide()
    {
        gameObject.SetActive(false);
    }
}
