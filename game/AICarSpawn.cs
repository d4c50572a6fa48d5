/*
 * Spawns a row of randomly chosen AI car prefabs as children of this object. The count is capped
 * at a quarter of the selected line's AItargets, and each car gets a starting ID four targets
 * after the previous one.
 */
using System;
using UnityEngine;

[Serializable]
public class AICarSpawn : MonoBehaviour
{
    public int carPerLine;
    public int maxAmountOfCar;
    public GameObject SelectedLine;
    public GameObject[] AICars;
    
    public virtual void OnDrawGizmos ()
    {
        GizmoPoints line = (GizmoPoints)SelectedLine.GetComponent(typeof(GizmoPoints));
        // Integer division: 22 targets gives 22 / 4 = 5 as the cap shown in the Inspector.
        maxAmountOfCar = line.AItargets.Length / 4;
    }
    
    public virtual void Start ()
    {
        GizmoPoints line = (GizmoPoints)SelectedLine.GetComponent(typeof(GizmoPoints));
        if (carPerLine > maxAmountOfCar)
        carPerLine = line.AItargets.Length / 4;
        int i = 0;
        while (i < carPerLine)
        {
            GameObject car = (GameObject) Instantiate(AICars[UnityEngine.Random.Range(0, AICars.Length)], new Vector3(i * 20, 20, 100), Quaternion.identity);
            AICarEngine engine = (AICarEngine) car.GetComponent(typeof(AICarEngine));
            car.transform.parent = transform;
            // Car i gets ID i * 4, so IDs run 0, 4, 8 and so on, which keeps every ID inside the
            // target array under the quarter-length cap.
            engine.ID = i * 4;
            i++;
        }
    }
    
    public virtual void Main ()
    {
    }
    
}
