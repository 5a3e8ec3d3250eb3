/*
 * Holds the player's control flag and life; Initialize_Player turns control on and refills life to
 * maxLife.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour
{
    public static PlayerController instance;
    private bool IsControll;
    private int life;
    private int maxLife;


    private void Start()
    {

    }

    private void Update()
    {

    }
    public void Initialize_Player()
    {
        IsControll = true;
        life = maxLife;
    }
}
