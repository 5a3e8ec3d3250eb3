using UnityEngine;

public class CFX_Demo_RandomDir : MonoBehaviour
{

    public Vector3 min = new Vector3(0, 0, 0);
    public Vector3 max = new Vector3(0, 360, 0);

    //When demo effect prefab is activated, this call-back function is called by Unity
    private void Start()
    {// Randomize a value between the minimum value and the maximum value
        // Each axis is drawn on its own; the defaults turn only around Y, between 0 and 360
        // degrees.
        transform.eulerAngles = new Vector3(Random.Range(min.x, max.x), Random.Range(min.y, max.y), Random.Range(min.z, max.z));
    }

}
