/*
 * A particle system that is stopped in Awake. When showParticle is called, it moves to the
 * player's leg marker for Landing or to BackeffectPos for Background, then plays.
 */
using UnityEngine;
public class ParticleCon : MonoBehaviour
{
    public Effect Kindeffect;//エフェクトIDの指定

    /// <summary>
    /// Because this field is static, every instance shares the leg object found by the most recent
    /// Awake.
    /// </summary>
    public static GameObject playerLeg;

    public Transform BackeffectPos;

    void Awake()
    {
        playerLeg = GameObject.FindGameObjectWithTag("ParticlePosLeg").gameObject;
       
        //何もない状態なので一回停止させる
        GetComponent<ParticleSystem>().Stop();
        Debug.Log( this.gameObject.name );
    }

    void Update()
    {
            
    }

    public void showParticle()
    {
        Debug.Log("ShowParticle");
        if (Kindeffect == Effect.Landing)//どっちを参照するか(足元か背面全体か)
        {
            transform.position = playerLeg.transform.position;
            Debug.Log("Move");
        }
        else if (Kindeffect == Effect.Background)
        {
            transform.position = BackeffectPos.position;//それぞれ配置
        }
        GetComponent<ParticleSystem>().Play();//再生
    }
}

/// <summary>
/// These values choose the placement branch in showParticle.
/// </summary>
public enum Effect //エフェクトのID(ツールで確認して追加してください)
{
    Landing,//着地時
    Background//背面時
}
