/*
 * In the editor, collects every child transform into waypoints in hierarchy order and renames them
 * way_0, way_1 and so on. It then draws a green sphere at each and red lines joining consecutive
 * ones to preview the path. ExecuteInEditMode lets Update run while editing.
 */
using System.Collections.Generic;
using UnityEngine;

[ExecuteInEditMode]
public class WayPoint : MonoBehaviour
{


    int index;
    public List<Transform> waypoints = new List<Transform>();
    public bool disableInGame = false;

    void Update()
    {

        // The list is rebuilt only outside play mode, so it stays fixed during play.
        if (Application.isPlaying == false)
        {
            Transform[] wpt = GetComponentsInChildren<Transform>();

            if (wpt.Length > 0)
            {
                waypoints.Clear();
                index = 0;

                foreach (Transform rs in wpt)
                {
                    // GetComponentsInChildren includes this object's own transform, so skipping it
                    // makes numbering start at the first child.
                    if (rs != transform)
                    {
                        rs.name = "way_" + index.ToString();
                        waypoints.Add(rs);
                        index++;
                    }
                }

            }

        }

    }

    void OnDrawGizmos()
    {
        if (waypoints.Count > 0)
        {
            Gizmos.color = Color.green;

            foreach (Transform rs in waypoints)
            {
                Gizmos.DrawSphere(rs.position, 1f);
            }

            Gizmos.color = Color.red;
            // Stopping at Count - 1 joins each point to the next without wrapping from the last
            // back to the first.
            for (int i = 0; i < waypoints.Count - 1; i++)
            {
                Gizmos.DrawLine(waypoints[i].position, waypoints[i+1].position);
            }
        }
    }
}
