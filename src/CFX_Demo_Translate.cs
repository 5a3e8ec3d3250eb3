using UnityEngine;

public class CFX_Demo_Translate : MonoBehaviour
{
    public float speed = 30;
    public Vector3 rotation = Vector3.forward; //Rotation of the gameObject at spawn?
    public Vector3 axis = Vector3.forward; //Direction of the translation (gameObject axis)
    public bool gravity = false; //Use gravity?


    private Vector3 dir;
    //When demo effect prefab is activated, this call-back function is called by Unity
    private void Start()
    {
        // Angles are whole degrees from 0 to 359, because the int overload of Random.Range
        // excludes the maximum.
        dir = new Vector3(Random.Range(0, 360), Random.Range(0, 360), Random.Range(0, 360));
        // rotation works as a per-axis mask; the default (0,0,1) randomizes only Z.
        dir.Scale(rotation); //Remove unused axes rotation
        transform.localEulerAngles = dir; //Rotate gameobject on spawn
    }

    //When effect is activated or instantiated, the update function will be called repeatly by Unity to update the state of the particle and show the visual every frame
    private void Update()
    {
        // Travel follows the local axis, so the random spawn rotation also sets the direction of
        // travel.
        transform.Translate(axis * speed * Time.deltaTime, Space.Self); //Translate the effect on every frame along its local axis and depending on its speed. 
    }
}
