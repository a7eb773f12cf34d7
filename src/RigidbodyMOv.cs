/*
 * Moves a character through its Rigidbody using on-screen button state held in static
 * ButtonScriptes fields and a few keys. Each Update reads input, sets Animator walk and jump
 * parameters, and turns the object toward an accumulated target rotation. Each FixedUpdate turns
 * the forward input into a local z velocity and hands it to the Rigidbody in world space. Start
 * picks a base forward speed from a stored character selection, and Runfast and EndRunFast raise
 * and restore it. Passing a waypoint trigger advances CheckPosition.index, and Boxreduce and
 * Boxresize swap the shape of the player's BoxCollider.
 */
using UnityEngine;

public class RigidbodyMOv : MonoBehaviour
{   
    [System.Serializable]
    public class MoveSetting
    {
        public LayerMask gound;
        public float forwardval = 12f;
        public float rortaeval = 100f;
        public float jumpvel = 25f;
        public float disttoGrounded = 0.1f;
    }
    [System.Serializable]
    public class physicsetting
    {
        public float downaccel = 0.75f;
    }

    [System.Serializable]
    public class InputSetting
    {
        public float inputDelay = 0.1f;
        public string FOWARD_AXIS = "Vertical";
        public string TURN_AXIS = "Horizontal";
        public string JUMP_AxIS = "Jump";
    }

    public bool sprint;
    public MoveSetting moveseting = new MoveSetting();
    public physicsetting physsetting = new physicsetting();
    public InputSetting inputsetting = new InputSetting();
    Rigidbody rg;
    Quaternion targetRotation;
    float forwardinput, turnInput, jumpinput;
    Animator anim;
    /// <summary>
    /// min holds the base forward speed chosen in Start and is the value every sprint adds to and
    /// returns to.
    /// </summary>
    int min,playerselected;
    
    public Quaternion TargetRotation
    {
        get { return targetRotation; }
    }
    private void Start()
    {
        // Selections 0 to 3 map to speeds 30, 35, 40 and 45, and any other stored value leaves min
        // at 0, so the character cannot move forward.
        playerselected= PlayerPrefs.GetInt("charaerSelect");
        if (playerselected == 0)
        {
            min = 30;
        }
         if (playerselected == 1)
        {
            min = 35;
        }
         if (playerselected == 2)
        {
            min = 40;
        }
         if (playerselected == 3)
        {
            min = 45;
        }
        // This replaces whatever forwardval was set in the inspector.
        moveseting.forwardval = min;
         anim = gameObject.GetComponent<Animator>();
        // Turn assigns targetRotation to the transform every frame, so it must start from the
        // current rotation or the object would snap on the first frame.
        targetRotation = transform.rotation;
        if (GetComponent<Rigidbody>())
        {
            rg = GetComponent<Rigidbody>();
        }
        else
        {
            Debug.LogError("The character need RigidBody");
        }
        forwardinput = turnInput = jumpinput = 0;
    }
    public static bool jumpNot;
    /// <summary>
    /// Sprint speed is base plus 20 for 10 s. For example, character 2 runs at 60, then EndRunFast
    /// sets 40. A call during a sprint starts its 10 s again.
    /// </summary>
    public void Runfast()
    {
        moveseting.forwardval = min+20;
        // Without this cancel, a timer from an earlier call would still fire and end a later
        // sprint early.
        CancelInvoke("EndRunFast");
        Invoke("EndRunFast", 10f);
        sprint = true;
       
    }
    public void EndRunFast()
    {
        sprint = false;
        moveseting.forwardval = min;
    }
    private void Update()
    {
        GetInput();
        Turn();
       
    }
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "waypoint")
        {
            // Disabling the collider means each waypoint is counted only once.
            other.gameObject.GetComponent<Collider>().enabled = false;
            CheckPosition.index = 1 + CheckPosition.index;
        }
    }
    private void FixedUpdate()
    {
        Run();
        // velocity is local, so TransformDirection makes the motion follow the facing. The whole
        // Rigidbody velocity is replaced every physics step, including its vertical part.
        rg.velocity = transform.TransformDirection(velocity);
    }
    public void forward()
    {
    }
    public void jumpbtn()
    {  
       // The jump trigger goes to the animator of the camera's current target, looked up again on
       // each call.
       GameObject.FindGameObjectWithTag("MainCamera").gameObject.GetComponent<CmControl>().target.gameObject.GetComponent<Animator>().SetTrigger("jump");
    }
    void GetInput()
    {
        if (sprint&&ButtonScriptes.pressing)
        {
            anim.SetInteger("walk", 2);
            print("adfwdfwef");
        }
         if (!sprint&&Input.GetKeyDown(KeyCode.W))
        {
            GameObject.FindGameObjectWithTag("MainCamera").gameObject.GetComponent<CmControl>().target.gameObject.GetComponent<Animator>().SetInteger("walk", 1);
        }

        if (Input.GetKeyUp(KeyCode.Space))
        {
            GameObject.FindGameObjectWithTag("MainCamera").gameObject.GetComponent<CmControl>().target.gameObject.GetComponent<Animator>().SetTrigger("jump");
        }

        // ButtonScriptes.input is a decaying forward value. A held button resets it to 1, and
        // after release it loses deltaTime per frame. Run stops moving it once it falls to 0.1,
        // about 0.9 s after release.
        if (ButtonScriptes.input >= 0)
        {
            ButtonScriptes.input -= Time.deltaTime;
            GameObject.FindGameObjectWithTag("MainCamera").gameObject.GetComponent<CmControl>().target.gameObject.GetComponent<Animator>().SetInteger("walk", 0);
        }
        if (ButtonScriptes.pressing)
        {
            ButtonScriptes.input = 1;
            anim.SetInteger("walk", 2);
            if (!sprint)
            {
                GameObject.FindGameObjectWithTag("MainCamera").gameObject.GetComponent<CmControl>().target.gameObject.GetComponent<Animator>().SetInteger("walk", 1);
            }
        }
        // While the button is held this is 1, so Run applies full forwardval.
        forwardinput = ButtonScriptes.input;

        // These two steps pull turnInput toward zero by deltaTime per frame from either side. Near
        // zero it settles within one frame's deltaTime, which Turn ignores while that stays under
        // inputDelay.
        if (ButtonScriptes.turnInput < 0)
        {
            ButtonScriptes.turnInput += Time.deltaTime;
        }
        if (ButtonScriptes.turnInput >= 0)
        {
            ButtonScriptes.turnInput -= Time.deltaTime;
        }
        turnInput = ButtonScriptes.turnInput;
        jumpinput = Input.GetAxisRaw(inputsetting.JUMP_AxIS);
    }
    /// <summary>
    /// Only z is ever written, so x and y stay zero in local space.
    /// </summary>
    Vector3 velocity = Vector3.zero;
    void Run()
    {
        // Values at or under inputDelay count as no input, giving a dead zone.
        if (Mathf.Abs(forwardinput) > inputsetting.inputDelay)
        {
            // For example, character 1 at 35 with forwardinput 0.5 gives 17.5 units per second
            // forward.
            velocity.z = moveseting.forwardval * forwardinput;
        }
        else
        {
            velocity.z = 0;
        }
    }
    void Turn()
    {
        if (Mathf.Abs(turnInput) > inputsetting.inputDelay)
        {
            // rortaeval is degrees per second scaled by turnInput. Multiplying on the right turns
            // about the object's own up axis, so 100 × 0.5 × 0.02 s gives 1 degree that frame.
            targetRotation *= Quaternion.AngleAxis(moveseting.rortaeval * turnInput * Time.deltaTime, Vector3.up);
        }
        // Because this runs every frame, any other change to the rotation is overwritten.
        transform.rotation = targetRotation;
    }
    public void Boxreduce() {
        // This acts on the object tagged player, not necessarily this one. It lowers the box
        // height from 6.5 to 2.5 and raises its center, and Boxresize restores both.
        GameObject.FindGameObjectWithTag("player").GetComponent<BoxCollider>().size=new Vector3(3.5f,2.5f,11.5f);
        GameObject.FindGameObjectWithTag("player").GetComponent<BoxCollider>().center = new Vector3(-0.02f,7.5f,-1.7f);
    }
    public void Boxresize() {
        GameObject.FindGameObjectWithTag("player").GetComponent<BoxCollider>().size = new Vector3(3.5f, 6.5f, 11.5f);
        GameObject.FindGameObjectWithTag("player").GetComponent<BoxCollider>().center = new Vector3(-0.02f, 3.45f, -1.74f);
    }

}
