/*
 * A pedal button that holds the Gas or Break flag of the AxisCarController found at Start.
 * CarPadeld 1 drives Gas and -1 drives Break; the flag is set while the touch begins or stays and
 * cleared when it ends.
 */
using UnityEngine;

public class CarGasORBreak : TouchClass
{

    private AxisCarController CarPadelControl;

    [Range(-1.0f, 1f)]
    public int CarPadeld;

    void Start()
    {
        CarPadelControl = FindObjectOfType<AxisCarController>();
    }

    public override void OnTouchBeganTouch()
    {
        if (CarPadeld == 1)
        {
            CarPadelControl.Gas = 1;
        }
        else if (CarPadeld == -1)
        {
            CarPadelControl.Break = 1;
        }
    }
    /// <summary>
    /// A mouse release clears both flags.
    /// </summary>
    void OnMouseUp()
    {
        CarPadelControl.Gas = 0;
        CarPadelControl.Break = 0;
        
    }

    public override void OnTouchStayed()
    {
        if (CarPadeld == 1)
        {
            CarPadelControl.Gas = 1;
        }
        else if (CarPadeld == -1)
        {
            CarPadelControl.Break = 1;
        }
    }

    
    public override void OnTouchEnded()
    {
        if (CarPadeld == 1)
        {
            CarPadelControl.Gas = 0;
        }
        else if (CarPadeld == -1)
        {
            CarPadelControl.Break = 0;

        }
    }
    /// <summary>
    /// Clears both flags whenever any touch ends anywhere, so a finger that slides off the button
    /// still releases the pedal.
    /// </summary>
    public override void OnTouchEndedAnywhere()
    {
        CarPadelControl.Break = 0;
        CarPadelControl.Gas = 0;
    }
}
