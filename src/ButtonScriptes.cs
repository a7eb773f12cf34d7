using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;




/// <summary>
/// Touch handlers write these statics and other scripts read them, so every instance shares one set
/// of input values.
/// </summary>
public class ButtonScriptes : MonoBehaviour
{



    public static float input;
    public static bool pressing;

    public static float turnInput;
    public static bool pressingRight;
    public static bool pressingLeft;




    // Start is called before the first frame update
    void Start()
    {
        // Only pressing is reset on scene start; pressingRight, pressingLeft and the inputs keep
        // their last values.
        pressing = false;
    }

    public void OnPointerDown1()
    {
        pressing = true;
        input = 1;
        // The target rigidbody stays kinematic until the first accelerate press, so the vehicle
        // only starts moving then.
        GameObject.FindGameObjectWithTag("MainCamera").gameObject.GetComponent<CmControl>().target.gameObject.GetComponent<Rigidbody>().isKinematic = false;

    }


    public void OnPointerUp2(){
        pressing = false;
     }
    public void OnPointerLeft()
    {
        pressingLeft = true;
        turnInput = -0.5f;
        
    }
    public void OnPointerRight()
    {
        pressingRight = true;
        turnInput = 0.5f;
    }
  
    /// <summary>
    /// Clears both steer flags but leaves turnInput at its last value of -0.5 or 0.5.
    /// </summary>
    public void OnPointerLeftright()
    {
        pressingRight = false;
        pressingLeft = false;

    }

    private void Update()
    {
      
        



    }
    void OnDisable()
    {
      

      
    }


}
