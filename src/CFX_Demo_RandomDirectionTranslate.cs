using UnityEngine;

public class CFX_Demo_RandomDirectionTranslate : MonoBehaviour
{
    public float speed = 30;
    public Vector3 baseDir = Vector3.zero; //Base direction (eg. up, forward, right, left, down)
    public Vector3 axis = Vector3.forward; //Random direction movement (vector along axes)
    public bool gravity = false; //Use gravity?


    private Vector3 dir;
    //When demo effect prefab is activated, this call-back function is called by Unity
    private void Start()
    {
        //Randomize direction on start
        dir = new Vector3(Random.Range(0, 360), Random.Range(0, 360), Random.Range(0, 360)).normalized; //Randomize a direction

        // Scale multiplies component by component, so a zero in axis removes that part; for
        // example, axis (0,0,1) keeps only Z.
        dir.Scale(axis); //Remove unused axes movement
        // This is added after the scaling, so axis does not mask baseDir, and the result can be
        // longer than 1.
        dir += baseDir; //Add base direction
    }

    //When effect is activated or instantiated, the update function will be called repeatly by Unity to update the state of the particle and show the visual every frame
    private void Update()
    {
        //Translate particle on every frame according to the normalized direction and its speed.
        transform.Translate(dir * speed * Time.deltaTime);

        // Gravity is added as a displacement each frame, not as a growing velocity, so the fall
        // rate stays constant.
        if (gravity) transform.Translate(Physics.gravity * Time.deltaTime); //Add gravity (optionnal)
    }
}
