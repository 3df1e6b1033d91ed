/*
 * Moves the bee along world z every frame at speed units per second, and quits the application
 * when Escape is pressed.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Bee_Logic : MonoBehaviour
{
    
    public float speed = 175f;


    private void Start()
    {
        
    }

    
    private void Update()
    {
        transform.position = transform.position + Vector3.forward * Time.deltaTime * speed;
        
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.Quit();
        }
        
    }


}
