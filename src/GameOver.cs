/*
 * Checks the player's life every frame, and once it reaches zero or below, runs the game-over
 * sequence a single time. That sequence shows the game-over screen, disables BulletManager so no
 * new bullets spawn, spawns a death particle and stops the BGM. While the player stays dead, the
 * local AudioSource is enabled, and pressing Space loads the TitleMenu scene and resets life to 3.
 */
using UnityEngine;
using ClearSky;
using UnityEngine.SceneManagement;
public class GameOver : MonoBehaviour
{

    [SerializeField]
    private GameObject player;
    [SerializeField]
    private DemoCollegeStudentController demoCollegeStudentController;
    [SerializeField]
    private GameObject gameoverScene;
    [SerializeField]
    private BulletManager bulletManager;

     [SerializeField]
    private GameObject DieParticle; 

     private AudioSource audioSource;
    //BGM
    [SerializeField]
    private AudioSource BGM;
    // Start is called before the first frame update
    private bool isDie;
    void Start()
    {
        gameoverScene.SetActive(false);
        bulletManager.enabled = true;

        audioSource = GetComponent<AudioSource>();
        audioSource.enabled = false;
        isDie = false;
    }

    // Update is called once per frame
    void Update()
    {
        if(demoCollegeStudentController.playerLife <= 0){
            // isDie limits the sequence to one run per death, so the death effect and the BGM stop
            // happen only once.
            if(!isDie){
                GameOverScene();
            }
            audioSource.enabled = true;
            if(Input.GetKeyDown(KeyCode.Space))
            {
                Retry();
            }
        } 
    }

    void GameOverScene(){
        gameoverScene.SetActive(true);
        bulletManager.enabled = false;

        var dieEffect = Instantiate(DieParticle, player.transform.position, Quaternion.identity);
        Destroy(dieEffect, 3.0f);
        BGM.Stop();
        isDie = true;
    }

    void Retry(){
        SceneManager.LoadScene("TitleMenu");
        gameoverScene.SetActive(false);
        demoCollegeStudentController.playerLife = 3;
        bulletManager.enabled = true;
        audioSource.enabled = false;
        isDie = false;
    }

}
