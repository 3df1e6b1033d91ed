/*
 * Returns to Title Screen on Return or quits on Escape, checking both keys each frame.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class EndScreenLogic : MonoBehaviour
{
    void Start()
    {
        
    }

    
    void Update()
    {
        if(Input.GetKeyDown(KeyCode.Return))
        {
            SceneManager.LoadScene("Title Screen");
        }
        
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.Quit();
        }
    }
}
