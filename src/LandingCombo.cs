using UnityEngine;

/// <summary>
/// LandingCombo
/// </summary>
public class LandingCombo : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {

    }
}
