/*
 * Moves a keyboard-driven character relative to the main camera and drives the Animator's "walk"
 * integer and "jump" trigger from key events. Update turns and steps the character only while an
 * axis reads a full 1 or -1. Entering a "waypoint" trigger switches that trigger off and advances
 * the static CheckPosition.index used for race standings.
 */
using UnityEngine;

public class CharacterMove : MonoBehaviour
{
    public float velocity = 30f,turnspeed = 10f;
    private Rigidbody rg;
    private Vector2 input;
    private float angle;
    private Quaternion targetRotation;
    private Transform cam;
    private Animator anim;

    void Start()
    {
        rg = GetComponent<Rigidbody>();
        cam = Camera.main.transform;
        anim = gameObject.GetComponent<Animator>();
    }

    void Update()
    {
        GetInput();
        // Raw keyboard axes read -1, 0 or 1, so any key held on either axis lets movement run; the
        // walk state above is updated either way.
        if (Mathf.Abs(input.x) < 1f && Mathf.Abs(input.y) < 1f)
        { return; }
        CalculateDirection();
        Rotate();
        Move();
    }

    public void OnbuttonClick(string btn)
    {
        switch (btn)
        {
            case "Jump":
                anim.SetTrigger("jump");
                break;
        }

    }
    private void GetInput()
    {
        
        if (Input.GetKeyDown(KeyCode.W))
        {
            anim.SetInteger("walk", 1);
        }
        if (Input.GetKeyDown(KeyCode.LeftShift))
        {
            velocity = 60f;
            anim.SetInteger("walk", 2);
        }
        if (Input.GetKeyUp(KeyCode.LeftShift))
        {
            velocity = 20f;
            anim.SetInteger("walk", 1);
        }
        if (Input.GetKeyUp(KeyCode.Space))
        {
            anim.SetTrigger("jump");
        }
        input.x = Input.GetAxisRaw("Horizontal");
        input.y = Input.GetAxisRaw("Vertical");

        if(Input.GetKeyUp(KeyCode.W))
        {
            velocity = 20f;
            anim.SetInteger("walk", 0);
        }
        // -1 is reached only from 0 by pressing A or D, and goes back to 0 when A or D is released
        // or W is pressed.
        if (anim.GetInteger("walk") == 0)
        {
            if (Input.GetKeyDown(KeyCode.D) || Input.GetKeyDown(KeyCode.A)) 
            {
                anim.SetInteger("walk", -1);
            }
        }
        if (anim.GetInteger("walk") < 0)
        {
            if (Input.GetKeyUp(KeyCode.D) || Input.GetKeyUp(KeyCode.A) || Input.GetKeyDown(KeyCode.W))
            {
                anim.SetInteger("walk", 0);
            }
        }


    }
    private void CalculateDirection()
    {
        // Atan2(x, y) measures from forward; input (1,0) gives 90 degrees, then the camera yaw is
        // added so the heading follows the camera's view.
        angle = Mathf.Atan2(input.x, input.y);
        angle = Mathf.Rad2Deg * angle;
        angle += cam.eulerAngles.y;
    }
        private void Rotate()
    {
        targetRotation = Quaternion.Euler(0,angle,0);
        // The Slerp factor is turnspeed*deltaTime; at 10 and 60 fps it is about 0.17, so each
        // frame closes roughly a sixth of the remaining angle.
        transform.rotation = Quaternion.Slerp(transform.rotation, targetRotation, turnspeed * Time.deltaTime);
    }
    private void Move()
    {
        transform.position += transform.forward * velocity * Time.deltaTime;
    }


    void OnTriggerEnter(Collider other)
    {
        print("dosomitng");
        if (other.gameObject.tag == "waypoint")
        {
            print(CheckPosition.index + " index value ");
            other.gameObject.GetComponent<Collider>().enabled = false;
            CheckPosition.index = 1 + CheckPosition.index;
        }
    }
}
