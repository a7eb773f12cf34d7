/*
 * After runTime seconds, sets Run to 1 on every listed Animator. Awake copies runTime to the
 * static runtimercheck before any Start, so MoveForward starts with the same delay.
 */
using UnityEngine;

public class Enemycontroller : MonoBehaviour
{
    public Animator[] Anim = new Animator[3];
    public GameObject[] enemy = new GameObject[3];
    public static float runtimercheck; 
    public float runTime = 5;
    
    private void Awake()
    {
        runtimercheck = runTime;
    }
  
    void Start()
    {

        Invoke("run", runtimercheck);

    }


    private void run()
    { for (int i = 0; i < Anim.Length; i++)
        {
            Anim[i].SetInteger("Run", 1);
        }
         
    }
    
}
