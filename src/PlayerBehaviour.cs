using UnityEngine;

/// <summary>
/// PlayerBehaviour
/// </summary>
public class PlayerBehaviour : MonoBehaviour
{

    // 左右にplayerを動かす
    [SerializeField]
    private float _PlayerSpeed;
    
    // ジャンプ力
    [SerializeField]
    private float _JumpPower;

    // 剛体を宣言
    [SerializeField]
    private Rigidbody2D _rb;

    //着地レイヤーの指定
    [SerializeField]
    private LayerMask groundLayer;

    // 移動方向
    private float InputX;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        //プレイヤーの移動処理　private void = 返り値がない
        InputX = Input.GetAxisRaw("Horizontal");

        // スペースキーで且つ地面にふれていたらジャンプ

        if (Input.GetKeyDown("space") && isGrounded())
        {
            // The jump is read in Update because GetKeyDown is true for only one frame, which a
            // FixedUpdate step could miss.
            Jump();
        }
    }

    /// <summary>
    /// With no input, the horizontal velocity is left as it was, not set to zero.
    /// </summary>
    void FixedUpdate()
    {
        //動かす関数
        if(InputX > 0)
        {
            // 右へ動かす
            Move(1);
        }
        else if(InputX < 0)
        {
            //左へ動かす
            Move(-1);
        }
    }

    //ジャンプをする関数
    private void Jump()
    {
        // Uses the default Force mode, so the jump height depends on both _JumpPower and the
        // body's mass.
        _rb.AddForce(Vector2.up * _JumpPower);
        // Arms the landing flag, so the landing that follows this jump scores.
        isLanding.instance.Initialize_land();
    }

    //動かす関数
    private void Move(float dir)
    {
        //毎秒当たりの移動量を調整してやる？
        _rb.velocity = new Vector2(_PlayerSpeed * dir, _rb.velocity.y);
    }

    //着地判定の関数
    private bool isGrounded()
    {
        // もしGroun上で
        // 位置、光軸ベクトル、光線長、レイヤー
        RaycastHit2D hit = Physics2D.Raycast (transform.position, Vector2.down, 1.1f, groundLayer);

        // レイで下向きに伸ばして、コライダーがもし存在してる判定かどうか
        if (hit.collider != null)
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
        // The drawn ray matches the 1.1-unit length of the ground check.
        Gizmos.color = Color.red;

        // プレイヤーロータ－からの相対ベクトル
        Gizmos.DrawRay(transform.position, new Vector3(0, -1.1f, 0));
    }
}
