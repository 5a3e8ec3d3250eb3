using UnityEngine;

//Attach this script to your gameobject.
public class CFX_AutoRotate : MonoBehaviour
{
    public Vector3 rotation; //Rotation submitted every frame in the inspector
    public Space space = Space.Self; //Rotate after the rotation of the transform or before?

    private void Update()
    {
        // rotation is in degrees per second; scaling it by deltaTime keeps the speed independent
        // of frame rate.
        transform.Rotate(rotation * Time.deltaTime, space); //Rotate every frame according to the rotation vector and the time passed since the last frame
    }
}
