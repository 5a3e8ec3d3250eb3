using UnityEngine;
using UnityEngine.SceneManagement;


/// <summary>
/// SceneChange
/// </summary>
public class SceneChange : MonoBehaviour
{
    

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // スペースキーが押されたらシーン切り替え
        if (Input.GetKeyDown(KeyCode.Space))
        {
            // The scene name has to match a scene included in the build for loading to succeed.
            SceneManager.LoadScene("BelbenixVer3Scene");
        }
    }
}
