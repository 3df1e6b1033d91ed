/*
 * Ends the run by contact: the trigger callback checks the entering collider's tag and switches
 * scenes, while Start and Update do nothing.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Beehive_Logic : MonoBehaviour
{
    private void Start()
    {
        
    }

    private void Update()
    {
        
    }
    
    
    //touching a bee triggers the lose screen
    void OnTriggerEnter(Collider other)
    {
        
        if(other.tag == "Bee")
        {
            SceneManager.LoadScene("Lose");
        }
    }
    
}
