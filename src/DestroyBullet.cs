using UnityEngine;

/// <summary>
/// DestroyBullet
/// </summary>
public class DestroyBullet : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Removes whatever enters this trigger, regardless of its tag or layer.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D other)
    {
        Destroy(other.gameObject);
    }
}
