/*
 * Keeps this object alive across scene loads.
 */
using UnityEngine;

public class TestDontDestroyOnLoad : MonoBehaviour
{
    void Awake()
    {
        GameObject.DontDestroyOnLoad(gameObject);	
    }
}
