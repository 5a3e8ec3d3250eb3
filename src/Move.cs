using UnityEngine;

public class Move : MonoBehaviour { //The code that moves the book over time

    /// <summary>
    /// Starts at zero, so the book first heads toward Z = 0.
    /// </summary>
    private float Target; //The variable that is added to the z-axis of the book to move it along the track
    void Start() { //Called when the code first initializes
        print("Thanks for buying this, if you need any support, email support@bookasset.example. Please note I cannot help with scripting related problems.");
    }

    void Update() { //Updates every frame, well kinda, Unity will say we are updating every frame, but we don't have to see the changes every frame to recive the true changes
        // Target grows by deltaTime/125 each frame, reaching 1 after 125 seconds; at 60 fps that
        // is about 0.000133 per frame.
        Target = Target + Time.deltaTime / 125; //This is the line that actually moves the book along the track, Time.deltaTime is the amount of time that has passed since the last frame was rendered
        // Each frame moves at most 0.05 units toward Target on Z, keeping X and Y unchanged.
        transform.position = Vector3.MoveTowards(transform.position, new Vector3(transform.position.x, transform.position.y, Target), 0.05F); //The line that actually moves the book itself
    }
}
