/*
 * Holds a static instance, set in Awake, that gives other scripts the inspector-assigned particle
 * objects and landing sounds.
 */
using UnityEngine;

public class showPaticleCon : MonoBehaviour
{
    //シングルトン
    public static showPaticleCon instance;
    public GameObject[] ParticleObjects;//エフェクトを紐づけ

    public AudioClip[] LandSounds;

    public GameObject[] ParticleObjects_background;
   
    void Awake()
    {
        instance = this;
    }
}
