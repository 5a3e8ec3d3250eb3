using UnityEngine;

/// <summary>
/// CameraBehaviour
/// </summary>
public class CameraBehaviour : MonoBehaviour
{

    [SerializeField]
    private GameObject Player;
    private float timer;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        timer += Time.deltaTime;
    }

    // 物理演算の更新周期に合わせて実行
    void FixedUpdate(){
        // Only Y follows the player, held 4 units above; X and Z stay where the camera already is.
        transform.position = new Vector3(this.transform.position.x, Player.transform.position.y + 4, this.transform.position.z);
    }
}
