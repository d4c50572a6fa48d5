/*
 * Runs a traffic light as an endless coroutine that lights one of three lamp objects and blacks
 * out the other two. The current phase is published in lightStatus as "red", "yellow" or "green".
 * startWith picks which cycle runs, and any other value leaves the lamps untouched so the
 * coroutine ends at once.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class StreetLights : MonoBehaviour
{
    public GameObject redl;
    public GameObject yellowl;
    public GameObject greenl;
    public String lightStatus;
    public String startWith;
    /// <summary>
    /// Counts completed cycles. The loops run only while it is non-negative, so a negative starting
    /// value skips the cycle entirely.
    /// </summary>
    public int i;
    
    public virtual void Update ()
    {
    }
    
    public virtual IEnumerator Start ()
    {
        // Red start cycle: red 7 s, yellow 1 s, green 5 s, for 13 seconds per loop.
        if (startWith == "red")
        while (i >= 0)
        {
            redl.renderer.material.color = Color.red;
            yellowl.renderer.material.color = Color.black;
            greenl.renderer.material.color = Color.black;
            lightStatus = "red";
            yield return new WaitForSeconds(7);
            redl.renderer.material.color = Color.black;
            yellowl.renderer.material.color = Color.yellow;
            greenl.renderer.material.color = Color.black;
            lightStatus = "yellow";
            yield return new WaitForSeconds(1);
            redl.renderer.material.color = Color.black;
            yellowl.renderer.material.color = Color.black;
            greenl.renderer.material.color = Color.green;
            lightStatus = "green";
            yield return new WaitForSeconds(5);
            i++;
        }
        else
        {
            // Green start cycle: green 5 s, red 9 s, yellow 1 s, for 15 seconds per loop. Its
            // period differs from the red start cycle, so two lights with different startWith
            // values drift apart over time.
            if (startWith == "green")
            while (i >= 0)
            {
                redl.renderer.material.color = Color.black;
                yellowl.renderer.material.color = Color.black;
                greenl.renderer.material.color = Color.green;
                lightStatus = "green";
                yield return new WaitForSeconds(5);
                redl.renderer.material.color = Color.red;
                yellowl.renderer.material.color = Color.black;
                greenl.renderer.material.color = Color.black;
                lightStatus = "red";
                yield return new WaitForSeconds(9);
                redl.renderer.material.color = Color.black;
                yellowl.renderer.material.color = Color.yellow;
                greenl.renderer.material.color = Color.black;
                lightStatus = "yellow";
                yield return new WaitForSeconds(1);
                i++;
            }
        }
    }
    
    public virtual void Main ()
    {
    }
    
}
