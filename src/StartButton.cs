using UnityEngine;
using UnityEngine.SceneManagement;

public class StartButton : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // scale pulses between 0.9 and 1.0, one cycle about every 1.57s
        transform.localScale = Vector3.one * (.95f + .05f * Mathf.Sin(Time.time * 4));

        // Enter starts the game from any frame
        if (Input.GetKeyDown(KeyCode.Return))
        {
            SceneManager.LoadScene("Level 1");
        }
        
    }
}
