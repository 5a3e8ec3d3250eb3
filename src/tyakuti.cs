/*
 * Maps keyboard keys to effects. Each key press calls one method, which plays a particle from
 * tyakutiparticals, a clip from tyakutisounds through this object's AudioSource, or both. The
 * else-if chain handles at most one key per frame, checking them in the order A, B, C, D, E, G, H,
 * I, J, K, L, M, N.
 */
using UnityEngine;

public class tyakuti : MonoBehaviour
{
    //placeparticalは着地のパーティクルの位置情報を入れる
    public ParticleSystem[] tyakutiparticals;
    public GameObject particlprefab;
    public AudioClip[] tyakutisounds;
    private AudioSource source;
    //tyakutiparticalを入れるための配列
    // Start is called before the first frame update
    void Start()
    {
        // source must be set before any key press, because every method plays its clip through it.
        source = GetComponent<AudioSource>();
    }
    // Update is called once per frame
    void Update()
    {
        // objectがIdelだったら、タイトルループのsound
        // playerがfire1だったら、弾発射のsound
        // playerが着地したらlandのsound
        // ボール通過点音はボールが通り過ぎた時
        // 弾の流れる音はboolが発生したら→rb2dがaddSpeed
        // 点数加算の音はスコアが増加したら（取得したアイテムだったら)
        // ランク判定音はゲームが終了したら
        // levelがspaceが押されたら→選択,選択したらgの値を入れて難易度を創設→使わない時GameScene

        if (Input.GetKeyDown(KeyCode.A))
        {
            // If A and B are pressed in the same frame, only A's branch runs.
            renzokutyakuti1();
        }
        else if (Input.GetKeyDown(KeyCode.B))
        {
            tyakuti1();
        }
        else if (Input.GetKeyDown(KeyCode.C))
        {
            renzoku1();
        }
        else if (Input.GetKeyDown(KeyCode.D))
        {
            hit1();
        }
        else if (Input.GetKeyDown(KeyCode.E))
        {
            death1();
        }else if (Input.GetKeyDown(KeyCode.G))
        {
            nearball1();
        }else if (Input.GetKeyDown(KeyCode.H))
        {
            playbgm1();
        }else if (Input.GetKeyDown(KeyCode.I))
        {
            titlebgm1();
        }else if (Input.GetKeyDown(KeyCode.J))
        {
            select1();
        }else if (Input.GetKeyDown(KeyCode.K))
        {
            result1();
        }else if (Input.GetKeyDown(KeyCode.L))
        {
            hassya1();
        }else if (Input.GetKeyDown(KeyCode.M))
        {
            renzoku2();
        }else if (Input.GetKeyDown(KeyCode.N))
        {
            combofirst();
        }
    }
    /// <summary>
    /// Particle index and sound index are both 0 here.
    /// </summary>
    void renzokutyakuti1()
    {
        tyakutiparticals[0].Play();
        source.PlayOneShot(tyakutisounds[0]);
    }
    void tyakuti1()
    {
        // This key plays a sound only, with no particle.
        source.PlayOneShot(tyakutisounds[1]);
    }
    void renzoku1()
    {
        tyakutiparticals[2].Play();
        source.PlayOneShot(tyakutisounds[2]);
    }
    void hit1()
    {
        tyakutiparticals[3].Play();
        source.PlayOneShot(tyakutisounds[3]);
    }
    void death1()
    {
        tyakutiparticals[4].Play();
        source.PlayOneShot(tyakutisounds[4]);
    }
    void nearball1()
    {
        tyakutiparticals[5].Play();
        source.PlayOneShot(tyakutisounds[5]);
    }
    void playbgm1()
    {
        // Clips 6 to 10 play as one-shots with no particle.
        source.PlayOneShot(tyakutisounds[6]);
    }
    void titlebgm1()
    {
        source.PlayOneShot(tyakutisounds[7]);
    }
    void select1()
    {
        source.PlayOneShot(tyakutisounds[8]);
    }
    void result1()
    {
        source.PlayOneShot(tyakutisounds[9]);
    }
    void hassya1()
    {
        source.PlayOneShot(tyakutisounds[10]);
    }
    void renzoku2()
    {
        // From here the particle and sound indices differ: particle 7 goes with sound 11, and
        // combofirst pairs particle 8 with sound 12. So tyakutiparticals needs at least 9 entries
        // and tyakutisounds at least 13.
        tyakutiparticals[7].Play();
        source.PlayOneShot(tyakutisounds[11]);
    }
    void combofirst()
    {
        tyakutiparticals[8].Play();
        source.PlayOneShot(tyakutisounds[12]);
    }
}
