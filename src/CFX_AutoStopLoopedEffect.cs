using UnityEngine;

//Attach this script as a parent to the looped particle prefab.
[RequireComponent(typeof(ParticleSystem))]
public class CFX_AutoStopLoopedEffect : MonoBehaviour
{
    //Stop looping effect after this time
    public float effectDuration = 2.5f;
    private float m_duration;

    /// <summary>
    /// Resetting here gives a re-enabled effect its full duration again.
    /// </summary>
    private void OnEnable() { //When effect is activated
        m_duration = effectDuration;
    }

    private void Update()
    {
        // Once the countdown reaches zero, the stop runs only once, because the value stays at or
        // below zero until the next enable.
        if (m_duration > 0)
        {
            m_duration -= Time.deltaTime; //Subtract from effect duration the time since the last frame
            if (m_duration <= 0)
            { //When there is less or no effect duration left
                GetComponent<ParticleSystem>().Stop(true); //Stop the effect from playing, but let it complete its animation
                CFX_Demo_Translate translation = gameObject.GetComponent<CFX_Demo_Translate>();
                if (translation != null) //Check if there is movement and stop it too.
                {
                    translation.enabled = false;
                }
            }
        }
    }
}
