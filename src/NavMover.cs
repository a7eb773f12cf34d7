using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

/// <summary>
/// Loops a NavMeshAgent through the waypoints of a WayPoint path.
/// </summary>
public class NavMover : MonoBehaviour
{
    public float remainingDistance = 0.3f;
    GameObject hurdle;
    int destPoint = 0;
    private NavMeshAgent agent;
    public WayPoint path;
    List<Transform> points = new List<Transform>();
    void Start()
    {
        // Shares the WayPoint list object rather than copying it.
        points = path.waypoints;
        agent = GetComponent<NavMeshAgent>();

        // Disabling auto-braking allows for continuous movement
        // between points (ie, the agent doesn't slow down as it
        // approaches a destination point).
        agent.autoBraking = false;

        GotoNextPoint();
       
    }

    /// <summary>
    /// Sends the agent to points[destPoint], then advances cyclically; with 4 points the order is
    /// 0, 1, 2, 3, 0.
    /// </summary>
    void GotoNextPoint()
    {
        // Returns if no points have been set up
        if (points.Count == 0)
            return;

        // Set the agent to go to the currently selected destination.
        agent.destination = points[destPoint].position;

        // Choose the next point in the array as the destination,
        // cycling to the start if necessary.

        destPoint = (destPoint + 1) % points.Count;
    }

    private void FixedUpdate()
    {
        // Choose the next destination point when the agent gets
        // close to the current one.
        if (agent.remainingDistance < remainingDistance)
            GotoNextPoint();
    }


}
