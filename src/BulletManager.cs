using UnityEngine;

/// <summary>
/// BulletManager
/// </summary>
public class BulletManager : MonoBehaviour
{
    // Bulletのプレハブ
    [SerializeField]
    private GameObject BulletPrefab;

    // プレイヤー
    [SerializeField]
    private GameObject Player;

    // 段差を作る
    [SerializeField]
    private float cooldownBullet;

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
        // timer grows in Update but is checked here, so spawns happen on physics steps.
        if (timer > cooldownBullet)
        {
            // The int overload excludes 2, so X is -1, 0 or 1.
            int randamX = Random.Range(-1, 2);
            // Spawns 10 units above the player's current height, so balls always start above the
            // view.
            Instantiate(BulletPrefab, new Vector2(randamX, Player.transform.position.y + 10), Quaternion.identity);
            timer = 0;
        }
    }
    
}
