using UnityEngine;
using System.Collections;

//Attach this script to a parent of a ShurikenParticle prefab. 
//This script will automatically destroy the gameobject when all children of the gameobject have died.
//This presumes that all children die when their IsAlive() in their ParticleSystem(Shuriken) component reports false. This is often true already.
[RequireComponent(typeof(ParticleSystem))]
public class CFX_AutoDestructShuriken : MonoBehaviour
{
    //Will deactivate the gameObject instead of destroying it in order to keep the effect.
    public bool OnlyDeactivate;

    /// <summary>
    /// The check starts on every enable, so an effect that was only deactivated is watched again
    /// when it comes back.
    /// </summary>
    private void OnEnable() {
        StartCoroutine("CheckIfAlive"); //Start the coroutine when the effect is active
    }

    /// <summary>
    /// Polls every half second, so removal can lag the last particle by up to 0.5 s.
    /// </summary>
    private IEnumerator CheckIfAlive() //Coroutine to check in a certain time interval if all effects are still alive and stops the looped effect after a duration
    {
        ParticleSystem ps = this.GetComponent<ParticleSystem>();
        while (ps != null) //When a particle
        {
            yield return new WaitForSeconds(0.5f);
            // IsAlive(true) includes the child particle systems, so the object waits until all of
            // them are done.
            if (!ps.IsAlive(true)) //Check if the gameObject doesn't have any children left.
            {
                if (OnlyDeactivate)
                {
                    // Deactivating also ends the coroutine; the break leaves the loop in any case.
                    this.gameObject.SetActive(false);
                    break;
                }
                else
                {
                    GameObject.Destroy(this.gameObject);
                    break;
                }
            }
        }
    }
}
