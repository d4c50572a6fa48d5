/*
 * Holds the car objects behind a static instance that other scripts index by the saved Cars value.
 */
using UnityEngine;

public class CarList : MonoBehaviour {

    public static CarList instance;
    public GameObject[] CarsArray = new GameObject[6];

    void Awake()
    {
        instance = this;
    }

}
