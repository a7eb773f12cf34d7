/*
 * Trigger zone that sets the NavMeshAgent speed of any Player-tagged collider to targetspeed on
 * entry and restores the previous speed on exit.
 */
using UnityEngine;
using UnityEngine.AI;

public class BrakZone : MonoBehaviour
{
    /// <summary>
    /// One saved speed is shared by every entrant, so a second Player entering first replaces it.
    /// </summary>
    float originalSpeed;

    public float targetspeed = 14;

    void OnTriggerEnter(Collider col)
    {
        if (col.CompareTag("Player"))
        {
            originalSpeed = col.GetComponent<NavMeshAgent>().speed;
            col.GetComponent<NavMeshAgent>().speed = targetspeed;
        }
    }

    void OnTriggerExit(Collider col)
    {
        if (col.CompareTag("Player"))
        {
            col.GetComponent<NavMeshAgent>().speed = originalSpeed;
        }
    }
}
