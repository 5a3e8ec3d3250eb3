using UnityEngine;

/// <summary>
/// BulletNear
/// </summary>
public class BulletNear : MonoBehaviour
{

    //オーディオクリップを格納するフィールド
    public AudioClip nearAudio;
    public GameObject nearParticle;
    //オーディオソースを格納するフィールド
    private AudioSource ads;
    // Start is called before the first frame update
    void Start()
    {
        //"Bullet_AS"という名前のゲームオブジェクトからオーディオソースをゲットし、adsに代入
        ads = GameObject.Find("Bullet_AS").GetComponent<AudioSource>();
    }

    void Update()
    {

    }

    /// <summary>
    /// Near-miss trigger: it plays the sound and effect at this object's position, then removes
    /// this object.
    /// </summary>
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "Player")
        {
            //ボールの通過の音
            ads.PlayOneShot(nearAudio);
            //エフェクトの発生と消滅
            var nearEffect = Instantiate(nearParticle, this.transform.position, Quaternion.identity);
            // The near-miss effect is kept for two seconds.
            Destroy(nearEffect, 2.0f);

            //弾を消す
            Destroy(gameObject);
        }
    }

}
