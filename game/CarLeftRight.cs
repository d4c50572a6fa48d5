/*
 * A steering button that writes 1 or -1, by CarSteer, to steeringCar on the AxisCarController
 * found at Start, and keeps writing it while the touch stays.
 */
using UnityEngine;

public class CarLeftRight : TouchClass {

    private AxisCarController CarSteerlControl;
    [Range (-1.0f,1f)]
    public int CarSteer ;
    private double t;
 
 void Start()
    {
        CarSteerlControl = FindObjectOfType<AxisCarController>();
    }

    public override void OnTouchBeganTouch()
    {
        if (CarSteer == 1)
        {
            CarSteerlControl.steeringCar = 1 ;
            // Remembers which touch index pressed the button, so only that touch ending resets the
            // steering.
            this.touch2Watch = TouchClass.currTouch;
        }
        else if (CarSteer == -1)
        {
            CarSteerlControl.steeringCar = -1 ;
            this.touch2Watch = TouchClass.currTouch;
        }
    }

    public override void OnTouchStayed()
    {
        if (CarSteer == 1)
        {
            CarSteerlControl.steeringCar  = 1;
        }
        else if (CarSteer == -1)
        {
            CarSteerlControl.steeringCar = -1 ;
       
        }
    }
    /// <summary>
    /// Clears steering to 0 only when the ending touch is the one recorded at the start; CarSteer
    /// values other than 1 and -1 do nothing in any handler.
    /// </summary>
    public override void OnTouchEnded()
    {
        if (CarSteer == 1)
        {
            if (TouchClass.currTouch == this.touch2Watch)
            {
                CarSteerlControl.steeringCar = 0;
            }
        }
        else if(CarSteer == -1)
        {
            if (TouchClass.currTouch == this.touch2Watch)
            {
                CarSteerlControl.steeringCar = 0;
            }
          
        }
    }
	
}
