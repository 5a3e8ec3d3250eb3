/*
 * Acts as a short-lived falling bullet: it plays a drop sound when it spawns. When it hits an
 * object tagged Player, it takes one life from the player's DemoCollegeStudentController, plays a
 * damage sound, shows a brief particle and destroys itself.
 */
using UnityEngine;
using ClearSky;

/// <summary>
/// BulletBehaviour
/// </summary>
public class BulletBehaviour : MonoBehaviour
{
    private GameObject player;

    //オーディオクリップを格納するフィールド
    public AudioClip dropAudio;
    public AudioClip damageAudio;
    public GameObject damageParticle;
    //オーディオソースを格納するフィールド
    private AudioSource ads;
    // Start is called before the first frame update
    void Start()
    {
        // Bullets that never touch the player still disappear after five seconds.
        Destroy(gameObject, 5f);

        player = GameObject.Find("Player");

        //"Bullet_AS"という名前のゲームオブジェクトからオーディオソースをゲットし、adsに代入
        ads = GameObject.Find("Bullet_AS").GetComponent<AudioSource>();
        ads.PlayOneShot(dropAudio);
    }

    void Update()
    {

    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "Player")
        {
            //hpを1減らす
            player.gameObject.GetComponent<DemoCollegeStudentController>().playerLife -= 1;
            // プレイヤーの残機を可視化
            Debug.Log(player.gameObject.GetComponent<DemoCollegeStudentController>().playerLife);

            ads.PlayOneShot(damageAudio);
            // The effect appears one unit above the player, so a player at (1, 3) gives (1, 4, 0),
            // and it is removed after two seconds.
            var damageEffect = Instantiate(damageParticle, player.transform.position + new Vector3(0, 1, 0), Quaternion.identity);
            Destroy(damageEffect, 2.0f);
            //弾を消す
            Destroy(gameObject);
        }
    }

}
