/*
 * Restarts Level 1 on Return or quits on Escape, checking both keys each frame.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class DeathScreenLogic : MonoBehaviour
{
    void Start()
    {
        
    }

    
    void Update()
    {
        if(Input.GetKeyDown(KeyCode.Return))
        {
            SceneManager.LoadScene("Level 1");
        }
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.Quit();
        }
    }
}
