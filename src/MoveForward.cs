/*
 * Drives a runner around a looping list of target transforms, starting once Enemycontroller's
 * delay has passed. Each frame it switches to the next target when it is within difference of the
 * current one, then turns at up to rotationSpeed degrees per second and moves at speed units per
 * second. Waypoint triggers advance CheckPosition.index.
 */
using UnityEngine;

public class MoveForward : MonoBehaviour
{
    public Transform[] target;
    public float speed,difference,rotationSpeed;
    public int i;
    bool run;
    public void Start()
    {
        i = 0;
        
        Invoke("TurnOnRunning", Enemycontroller.runtimercheck);
    }
    
    public void TurnOnRunning()
    {
        run = true;
    }
    private void Update()
    {
        if (run)
        {
            float step = speed * Time.deltaTime;

            if (Vector3.Distance(target[i].position, transform.position) < difference)
            {
                i++;


                if (i == target.Length)
                {
                    i = 0;
                }
            }

            Vector3 targetDirection = target[i].position - transform.position;

            // Setting y to zero keeps the facing level even when a target sits higher or lower.
            targetDirection.y = 0;
            transform.rotation = Quaternion.RotateTowards(transform.rotation, Quaternion.LookRotation(targetDirection), Time.deltaTime * rotationSpeed);
            transform.position = Vector3.MoveTowards(transform.position, target[i].position, step);
        }
    }

    public void ResetValueRun()
    {
        gameObject.GetComponent<Animator>().SetInteger("Run", 0);
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "waypoint")
        {
            other.gameObject.GetComponent<Collider>().enabled = false;
            CheckPosition.index = 1 + CheckPosition.index;
        }
    }
}
