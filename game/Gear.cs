/*
 * A gear tap button: each touch switches the AxisCarController into touch gear mode and asks for
 * one shift, up when GearCar is 1 and down when it is 0.
 */
using UnityEngine;

public class Gear : TouchClass {


     [Range (0f,1f)]
     public int GearCar ;

     private AxisCarController CarControl;

     void Start()
     {
         CarControl = FindObjectOfType<AxisCarController>();
     }

     public override void OnTouchBeganTouch()
     {
         CarControl.GearUp = true;
         if (GearCar == 1)
         {
             CarControl.GearNext = true;
         }
         else if (GearCar == 0)
         {
             CarControl.GearForword = true;
         }
     }

}
