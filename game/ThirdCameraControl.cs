/*
 * Points camera1 at the car chosen by the saved Cars index. Start picks the target and moves the
 * camera to this object's pose, and LateUpdate turns it toward the car each frame, after the
 * frame's movement.
 */
using UnityEngine;
using PlayerPrefs = PreviewLabs.PlayerPrefs;

public class ThirdCameraControl : MonoBehaviour {
    private Transform target;

    public CarList CarListtClass;

    public Camera camera1;
    void Start()
    {
        WhatIScar();
        camera1.transform.position = this.transform.position;
        camera1.transform.rotation = this.transform.rotation;
    }
    void LateUpdate()
    {
        camera1.transform.LookAt(target);
    }
    void WhatIScar ()
	{
         int CarID = PlayerPrefs.GetInt("Cars");
        target = CarListtClass.CarsArray[CarID].transform;

    }
}
