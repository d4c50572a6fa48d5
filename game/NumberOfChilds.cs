/*
 * Counts the direct children tagged "AICar" that are active, saves that count through PreviewLabs
 * PlayerPrefs, then stops itself.
 */
using UnityEngine;
public class NumberOfChilds : MonoBehaviour
{
    int index;
    void Update()
    {
        foreach (Transform child in transform)
        {
            if (child.tag == "AICar" && child.gameObject.activeInHierarchy)
            {
                index += 1;
            }
        }
        PreviewLabs.PlayerPrefs.SetInt("NumberOFAIcars", index);
        PreviewLabs.PlayerPrefs.Flush();
        // Disabling stops later Update calls, so the count is saved once and the field is never
        // added to twice.
        this.enabled = false;
    }
}
