/*
 * Ranks racers by distance to the current checkpoint and adjusts rival runners' speeds from that
 * ranking. chkpoint is indexed by the static index, which each waypoint trigger advances.
 * CalculatePositions fills position[] from players, sorts it along with the positioning labels and
 * repeats every second. SpeedChange runs every five seconds and speeds up the rivals that are
 * further back, skipping any rival flagged by OBstacle. After one second, FindPlayer replaces
 * players[0] with the target of the CmControl on the MainCamera-tagged object.
 */
using UnityEngine;
using UnityEngine.UI;

public class CheckPosition : MonoBehaviour
{
    public GameObject[] chkpoint;
    public int state;
    public static int index = 0;
    public float[] position;
    public Text[] positioning;
    public GameObject[] players;
    string name1;
    string name2;
    string name3;
    public static CheckPosition instance;
    int baseSpeed;
    void Start()
    {
        instance = this;
        // Levels 0 to 2 use base 10, levels 3 to 5 use 20, and higher levels use 25.
        if (PlayerPrefs.GetInt("LevelSelected") <= 2)
        {
            baseSpeed = 10;
        }
        else if(PlayerPrefs.GetInt("LevelSelected") <= 5)
        {
            baseSpeed = 20;
        }
        else
        {
            baseSpeed = 25;
        }
        name1 = "Raptor";
        name2 = "Dilo";
        name3 = "Comp";
        // A static field keeps its value across scene loads, so it is set back to 0 before the
        // first ranking.
        index = 0;
        CalculatePositions();
        Invoke("SpeedChange", 5);
        Invoke("FindPlayer", 1);
    }
    void FindPlayer()
    {
        players[0] = GameObject.FindGameObjectWithTag("MainCamera").gameObject.GetComponent<CmControl>().target.gameObject;
    }

    private void Update()
    {
        state = index;
    }

    public void CalculatePositions()
    {
        // players, position and positioning must be the same length, with at least four entries,
        // because the labels fill slots 0 to 3.
        for (int i = 0; i < players.Length; i++)
        {
            position[i] = Vector3.Distance(chkpoint[index].transform.position, players[i].transform.position);
            // Labels and their colours are reset to slot order before sorting so each name lines
            // up with its position[] entry.
            positioning[0].text = "Player";
            positioning[1].text = name1;
            positioning[2].text = name2;
            positioning[3].text = name3;
            positioning[0].color = Color.blue;
            positioning[1].color = positioning[2].color = positioning[3].color = Color.white;
        }
        // Every i is compared with every j, and the two swap when position[i] is smaller, which
        // leaves the array in ascending order; names and the blue Player colour move with each
        // swap. Example: [8,3] becomes [3,8] at i=1, j=0, with both labels swapped too.
        for (int i = 0; i < position.Length; i++)
        {
            for (int j = 0; j < position.Length; j++)
            {
                if (position[i] < position[j])
                {
                    string tempname = positioning[i].text;
           print("name is : " + tempname);
                    positioning[i].text = positioning[j].text;
                    positioning[j].text = tempname;
                    
                    if (positioning[j].text == "Player")
                    {
                        positioning[j].color = Color.blue;
                    }
                    else
                    {
                        positioning[j].color = Color.white;
                    }
                    if (positioning[i].text == "Player")
                    {
                        positioning[i].color = Color.blue;
                    }
                    else
                    {
                        positioning[i].color = Color.white;
                    }
                   
                    float tempPosition = position[i];
                    position[i] = position[j];
                    position[j] = tempPosition;
                }

            }
        }
       // Invoke calls this method again by name one second later, so the ranking refreshes about
       // once a second.
       Invoke("CalculatePositions", 1);
    }

   public void SpeedChange()
    {

        // players[1..3] match name1..3 by slot; while OBstacle has that rival's flag set, its
        // speed is left unchanged.
        if (!OBstacle.enemy1)
        {
            // The leader gets baseSpeed+10, second place baseSpeed+20, everyone else baseSpeed+30.
            // At level 4 that is 30, 40, 50.
            if (positioning[0].text == name1)
            {
                players[1].GetComponent<MoveForward>().speed = baseSpeed+10;
            }
            else if (positioning[1].text == name1)
            {
                players[1].GetComponent<MoveForward>().speed = baseSpeed+20;
            }
            else
            {
                players[1].GetComponent<MoveForward>().speed = baseSpeed +30;
            }
        }
        if (!OBstacle.enemy2)
        {
            if (positioning[0].text == name2)
            {
                players[2].GetComponent<MoveForward>().speed = baseSpeed +10;
            }
            else if (positioning[1].text == name2)
            {
                players[2].GetComponent<MoveForward>().speed =baseSpeed +20;
            }
            else
            {
                players[2].GetComponent<MoveForward>().speed = baseSpeed+30;
            }
        }

        if (!OBstacle.enemy3)
        {
            if (positioning[0].text == name3)
            {
                players[3].GetComponent<MoveForward>().speed = baseSpeed+10;
            }
            else if (positioning[1].text == name3)
            {
                players[3].GetComponent<MoveForward>().speed = baseSpeed+20;
            }
            else
            {
                players[3].GetComponent<MoveForward>().speed = baseSpeed+30;
            }
        }
        // The method reschedules itself, so speeds are set again every five seconds.
        Invoke("SpeedChange", 5);


    }
}
