/*
 * Turns the player's controls into the driving inputs the CarController base asks for, and keeps
 * the car in sync over the network. GetInput first reads the input axes. Touch buttons, the Gas
 * and Break flags set by the pedal buttons, and the steer mode saved under STEER can then override
 * them. It also picks a target gear from the shift buttons, the Gear button flags or a gated
 * shifter. OnPhotonSerializeView sends this car's pose and wheel angles when it is owned here, and
 * stores them in the last* fields on remote copies, which Awake makes kinematic. Touching a Medals
 * trigger adds 20 to the saved balance.
 */
using UnityEngine;
using PlayerPrefs = PreviewLabs.PlayerPrefs;

public class AxisCarController : CarController
{

	public string throttleAxis = "Throttle";
	public string brakeAxis = "Brake";
	public string steerAxis = "Horizontal";
	public string handbrakeAxis = "Handbrake";
    public string clutchAxis = "Clutch";
	public string shiftUpButton = "ShiftUp";
    public string shiftDownButton = "ShiftDown";
    public string startEngineButton = "StartEngine";
	public TouchDriveManager TouchDriveManager;
    public GUIText Medals;
    private int MedalsNumber;
    public AudioClip collectSound;
	[HideInInspector]
	public int WhatisKindOFSteer;
	public GameObject camera1 ;
	public GameObject camera2Postion;
	public GameObject ThirdCamera;

    [HideInInspector]
    public bool GearUp, GearNext ,GearForword;
    /// <summary>
    /// Set to 1 by the pedal buttons while they are held and back to 0 on release; a 1 forces full
    /// throttle or full brake in GetInput.
    /// </summary>
    public int Gas, Break ;
    /// <summary>
    /// Steering value from the left/right buttons, -1, 0 or 1; it is only read when the steer mode
    /// is 2.
    /// </summary>
    public float steeringCar;
    /// <summary>
    /// Counts the medals picked up in this session; it is not saved.
    /// </summary>
    public int i ;
	/// <summary>
	/// Camera view index, 0 to 2 between presses; see the camera block in GetInput.
	/// </summary>
	private int NumberOFcamera  = 0 ;
	/// <summary>
	/// Camera button state from the previous GetInput call, so a held button switches the view once
	/// rather than every frame.
	/// </summary>
	private bool CameraHeld;
    public GameObject deshbord;

    private void  OnTriggerEnter ( Collider other ){
        if(other.gameObject.tag == "Medals")
         {
                AudioSource.PlayClipAtPoint(collectSound, transform.position);
             Destroy (other.gameObject);
            i++;       
            other.gameObject.SetActive(false);  
             // The balance is reread from the saved value on each pickup instead of kept in
             // MedalsNumber, so changes made by the shop and reward scripts are included; e.g. a
             // saved 380 becomes 400.
             MedalsNumber = PlayerPrefs.GetInt("_D_ollers");
            MedalsNumber = MedalsNumber +20;
             Medals.text = MedalsNumber.ToString () ;
            PlayerPrefs.SetInt("_D_ollers", MedalsNumber );
            // Flush writes the new balance out at once instead of waiting for a quit or pause.
            PlayerPrefs.Flush();
          }
    }
    void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info)
    {
        // Both branches handle the same six values in the same order; adding or moving one on only
        // one side breaks the casts on the other.
        if (stream.isWriting)
        {
            //We own this player: send the others our data
            stream.SendNext(transform.position);
            stream.SendNext(transform.rotation);
            stream.SendNext(frontLeftWheel.localEulerAngles);
            stream.SendNext(frontRigthWheel.localEulerAngles);
            stream.SendNext(backLeftWheel.localEulerAngles);
            stream.SendNext(backRigthWheel.localEulerAngles);
        }
        else
        {
            //Network player, receive data
            this.lastPosition = (Vector3)stream.ReceiveNext();
            this.lastRotation = (Quaternion)stream.ReceiveNext();
            this.lastFrontWheelLeftRotation = (Vector3)stream.ReceiveNext();
            this.lastFrontWheelRigthRotation = (Vector3)stream.ReceiveNext();
            this.lastRearWheelLeftRotation = (Vector3)stream.ReceiveNext();
            this.lastRearWheelRigthRotation = (Vector3)stream.ReceiveNext();
        }
    }

    void Awake()
    {
        // Start from the spawn pose so the received-state fields hold a real value before the
        // first update arrives.
        this.lastPosition = transform.position;
        this.lastRotation = transform.rotation;
        // Copies owned by another player move only by received data, so their physics and wheel
        // scripts are switched off and their dashboard is hidden.
        if (!this.photonView.isMine)
        {
            this.transform.GetComponent<Rigidbody>().isKinematic = true;
            this.frontLeftWheel.parent.GetComponent<Wheel>().enabled = false;
            this.frontRigthWheel.parent.GetComponent<Wheel>().enabled = false;
            this.backLeftWheel.parent.GetComponent<Wheel>().enabled = false;
            this.backRigthWheel.parent.GetComponent<Wheel>().enabled = false;
            this.deshbord.SetActive(false);
        }




        WhatisKindOFSteer = PlayerPrefs.GetInt("STEER");

    }

    /// <summary>
    /// Quit and pause both flush pending saved values.
    /// </summary>
    public void OnApplicationQuit()
    {
       PlayerPrefs.Flush();
    }

    private void OnApplicationPause()
    {
        PlayerPrefs.Flush();
    }

    protected override void GetInput(out float throttleInput, out float brakeInput, out float steerInput, out float handbrakeInput, out float clutchInput, out bool startEngineInput, out int targetGear)
	{
        
        // Analog axes are read first; the touch and flag checks below can only raise throttle,
        // brake or handbrake to 1, never lower them.
        throttleInput = Input.GetAxisRaw(this.throttleAxis);
        brakeInput = Input.GetAxisRaw(this.brakeAxis);
        // Mode 1 and any value other than 2 take the same touch axis, so only mode 2 changes the
        // behavior.
        if (WhatisKindOFSteer == 1)
        {
            steerInput = TouchControl.Instance.horizontalAxis;
        }
        else if (WhatisKindOFSteer == 2)
        {
            steerInput = steeringCar ;
            
        }
        else
        {
            steerInput = TouchControl.Instance.horizontalAxis;
        }
        handbrakeInput = Input.GetAxisRaw(this.handbrakeAxis);
        clutchInput = Input.GetAxisRaw(this.clutchAxis);
        startEngineInput = Input.GetButton(this.startEngineButton);
        if (TouchDriveManager.Throttle.IsPressed)
        {
            throttleInput = 1;
        }
         if (TouchDriveManager.Brake.IsPressed)
            {
                    brakeInput = 1;
            }
        if (Gas == 1)
        {
            throttleInput = 1;
        }
        if (Break == 1)
        {
            brakeInput = 1;
        }
       
   
        if (TouchDriveManager.Misc1Button.IsPressed)
        {
            handbrakeInput = 1;
        }

		// Each press moves one view on: 1 follow camera, 2 camera1 fixed at camera2Postion, 3 ThirdCamera.
		if(TouchDriveManager.CameraButton.IsPressed && !CameraHeld)
		{
			// Traced from 0, presses give 1, then 2, then 3, which is cut back to 0 so the next
			// press gives 1 again.
			NumberOFcamera++;
			if(NumberOFcamera ==1 )
			{
				(camera1.GetComponent("SmoothFollowCSharp") as MonoBehaviour).enabled = true;
				ThirdCamera.SetActive(false);
			}
			else if (NumberOFcamera ==2 )
			{
				(camera1.GetComponent("SmoothFollowCSharp") as MonoBehaviour).enabled = false;
				camera1.transform.position = camera2Postion.transform.position;
				camera1.transform.rotation = camera2Postion.transform.rotation;
				// Parenting to camera2Postion makes camera1 move with that point until the third
				// view detaches it.
				camera1.transform.parent = camera2Postion.transform;;
				ThirdCamera.SetActive(false);
			}
			else if (NumberOFcamera ==3 )
			{
				camera2Postion.transform.DetachChildren();
				ThirdCamera.SetActive(true);
				NumberOFcamera -= 3;  

			} 


		}
		// Stored after the check so the next call can tell whether the button was already down.
		CameraHeld = TouchDriveManager.CameraButton.IsPressed;


        if (GearUp ==true)
        {
            // Starts from the current gear, so a frame with no tap leaves the gear as it is; if
            // both flags are set, the up and down shifts cancel out.
            targetGear = this.drivetrain.gear;
            if (GearNext == true)
            {
                targetGear++;
                GearNext = false;
            }
            if (GearForword == true)
            {
                targetGear--;
                GearForword  = false ;
            }
        }
        else
        {
            targetGear = this.drivetrain.gear;
            // GetButtonDown is true only on the frame the button goes down, so holding a shift
            // button shifts one gear.
            if (Input.GetButtonDown(this.shiftUpButton))
            {
                targetGear++;
            }
            if (Input.GetButtonDown(this.shiftDownButton))
            {
                targetGear--;
            }
        }

        // With a shifter, the named buttons set an absolute gear index and override everything
        // above: reverse 0, neutral 1, first 2, up to sixth 7. With no button held the gear
        // returns to neutral, e.g. releasing third moves it from 4 to 1.
        if (drivetrain.shifter)
        {
            if (Input.GetButton("reverse"))
            {
                targetGear = 0;
            }
            else if (Input.GetButton("neutral"))
            {
                targetGear = 1;
            }
            else if (Input.GetButton("first"))
            {
                targetGear = 2;
            }
            else if (Input.GetButton("second"))
            {
                targetGear = 3;
            }
            else if (Input.GetButton("third"))
            {
                targetGear = 4;
            }
            else if (Input.GetButton("fourth"))
            {
                targetGear = 5;
            }
            else if (Input.GetButton("fifth"))
            {
                targetGear = 6;
            }
            else if (Input.GetButton("sixth"))
            {
                targetGear = 7;
            }
            else
            {
                targetGear = 1;
            }
        }
	}
  
}
