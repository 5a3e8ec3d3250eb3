using UnityEngine;

public class CFX_Demo_RotateCamera : MonoBehaviour
{
    /// <summary>
    /// Static, so one flag pauses or resumes every rotating camera at once.
    /// </summary>
    public static bool rotating = true;

    public Transform rotationCenter; //Camera pivot that will be rotated around
    public float speed = 30; //Camera rotation speed

    //When effect is activated or instantiated, the update function will be called repeatly by Unity to update the state of the particle and show the visual every frame
    private void Update()
    {
        // rotationCenter has to be assigned while rotating is true, because its position is read
        // every frame.
        if (rotating) transform.RotateAround(rotationCenter.position, Vector3.up, speed * Time.deltaTime); //Rotate Camera around the rotation center, around the up axis, at a certain speed.
    }
}
