using UnityEngine;

public class runFast : MonoBehaviour
{
    GameObject obj;
   
    // Start is called before the first frame update
    void Start()
    {
        
    }

    private void OnTriggerEnter(Collider other)
    {
        // Tag comparison is case-sensitive, so only lowercase "player" triggers the boost. The
        // pickup is then consumed.
        if (other.gameObject.tag == "player")
        {
            other.gameObject.GetComponent<RigidbodyMOv>().Runfast();
            Destroy(this.gameObject);
        }

    }
}
