using UnityEngine;

public class RorateBone : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        

    }

    // Update is called once per frame
    void Update()
    {
        
        // A fixed 10 degrees per frame, so the spin speed follows the frame rate.
        transform.Rotate(new Vector3(0, 10, 0));

    }
}
