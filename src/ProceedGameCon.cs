using UnityEngine;

public class ProceedGameCon : MonoBehaviour
{
    /// <summary>
    /// Static, so all ProceedGameCon components share one state, reset to StandBy on each Awake.
    /// </summary>
    private static condition Condition;
    [SerializeField] GameObject Board_gameOver;
    public Sprite Board;
    // Start is called before the first frame update
    private void Awake()
    {
        Condition = condition.StandBy;
    }
    void Start()
    {

        // The game-over board starts hidden and appears only through GameOver_Game.
        Board_gameOver.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {

    }

    private void Start_Game()
    {
        // Sets up the player before the stage is built.
        PlayerController.instance.Initialize_Player();
        MakeStage();
        

    }
    private void GameOver_Game()
    {
        Board_gameOver.SetActive(true);
    }

    public condition Condition_Property { get { return Condition; } }

    private void MakeStage()
    {

    }
}

public enum condition //ゲームの進行状態
{
    StandBy
}
