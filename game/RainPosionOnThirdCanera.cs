/*
 * Each frame copies Camera1's position and rotation onto this object, so it follows that camera.
 */
using UnityEngine;

public class RainPosionOnThirdCanera : MonoBehaviour {

    public GameObject Rain;
    public GameObject Camera1;

    void  Update (){
    
    transform.position = Camera1.transform.position ;
    transform.rotation = Camera1.transform.rotation ;

       
    }
    
}
