/*
 * When an obstacle-tagged runner enters this trigger, it flags which of the first three
 * obstacle-tagged objects the runner is and schedules ChangeToJump after a delay that gets shorter
 * as the runner gets faster. The static enemy1..3 flags stop CheckPosition.SpeedChange from
 * changing that runner's speed until ChangeToJump clears the flag and sets the runner's Animator
 * Run value to 2.
 */
using System.Collections.Generic;
using UnityEngine;

public class OBstacle : MonoBehaviour
{
    List<Animator> anim;
    GameObject[] enemies;
    GameObject obj;
    public static bool enemy1, enemy2, enemy3;
    void Start()
    {
        enemy1 = false;
        enemy2 = false;
        enemy3 = false;
       anim = new List<Animator>();
        // enemies[0..2] are matched to enemy1..3 by name, so at least three tagged objects must exist.
        enemies = GameObject.FindGameObjectsWithTag("obstacle");

        foreach (GameObject go in enemies)
        {
            int i = 0;
            if(go!=null)
            { 
                anim.Add(enemies[i].GetComponent<Animator>());
            }
            i++;
        }

    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "obstacle")
        {
            if (other.gameObject.name == enemies[0].gameObject.name)
            {
                enemy1 = true;
            }
        if (other.gameObject.name == enemies[1].gameObject.name)
            {
                enemy2 = true;
            }
        if (other.gameObject.name == enemies[2].gameObject.name)
            {
                enemy3 = true;
            }
            obj = other.gameObject;
            
            if (obj.gameObject.GetComponent<Animator>() != null)
            {
                // Delays by speed are 7 s up to 10, 2.7 s up to 20, 1.2 s up to 30, 0.5 s up to
                // 40, and almost none above 40; speed 25, for example, waits 1.2 s. The runner
                // needs a MoveForward component here.
                if (other.gameObject.GetComponent<MoveForward>().speed <= 10)
                {
                    Invoke("ChangeToJump", 7);
                }
                else if (other.gameObject.GetComponent<MoveForward>().speed <= 20)
                {
                    Invoke("ChangeToJump", 2.7f);
                }
                else if (other.gameObject.GetComponent<MoveForward>().speed <= 30)
                {
                    Invoke("ChangeToJump", 1.2f);
                }
                else if (other.gameObject.GetComponent<MoveForward>().speed <= 40)
                {
                    Invoke("ChangeToJump", 0.5f);
                }
                else if(other.gameObject.GetComponent<MoveForward>().speed > 40)
                {
                    Invoke("ChangeToJump", 0.00001f);
                }
            }

        }

    }

    public void ChangeToJump()
    {
        // Each call clears one flag, checked in the order enemy1, enemy2, enemy3, so overlapping
        // entries are handled in that order rather than by arrival.
        if(enemy1)
        {
            obj = enemies[0];
            enemy1 = false; 
        }
        else if(enemy2)
        {
            obj = enemies[1];
            enemy2 = false;
        }
        else if(enemy3)
        {
            obj = enemies[2];
            enemy3 = false;
        }
        obj.gameObject.GetComponent<Animator>().SetInteger("Run", 2);
    }
}
