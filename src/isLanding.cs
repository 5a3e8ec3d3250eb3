using UnityEngine;

/// <summary>
/// isLanding
/// </summary>
public class isLanding : MonoBehaviour
{

    // box コライダで取るには重そうだったから
    // レイを作った

    // オブジェクトにする
    // プレイヤーのレイで作る

    // 足元にレイを飛ばして着地判定を出す

    // シングルトン
    // リファレンス
    public static isLanding instance;

    /// <summary>
    /// The layer mask picks which colliders count as ground for the ray.
    /// </summary>
    [SerializeField]

    //着地レイヤーの指定
    private LayerMask groundLayer;

    //着地フラグ
    public bool Land_Once;

    /// <summary>
    /// The static instance points at whichever isLanding woke last.
    /// </summary>
    void Awake()
    {
        //他から参照されるクラスには常入れておく
        instance = this;
    }

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

        // Land_Once is cleared on every grounded frame; Initialize_land sets it again.
        if (isGrounded())
        {
            Land_Once = false;
        }


    }

    //境界線判定の関数
    public bool isGrounded()
    {
        // myLaneとyajirushiの当たりを感知し、yazirushiに変数名を定義
        RaycastHit2D yajirushi = Physics2D.Raycast(transform.position, Vector3.down, 0.2f, groundLayer);

        if (yajirushi.collider != null)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    //デバッグ用にレイを見えるようにする
    private void OnDrawGizmos()
    {
        Gizmos.color = Color.red;
        // プレイヤーロータ－からの相対αベクトル
        Gizmos.DrawRay(transform.position, new Vector3(0, -0.2f, 0));
    }

    /// <summary>
    /// Sets the flag; the next frame that finds ground clears it.
    /// </summary>
    public void Initialize_land()
    {
        Land_Once = true;
    }
}
