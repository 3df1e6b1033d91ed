/*
 * Drives the player runner. Update moves it forward at speed, steers it within x -40 to 40, and
 * starts jumps or ducks from the vertical axis. FixedUpdate applies jump gravity until it lands at
 * height 13.6. The duck and hit coroutines null their own handles when they finish, so the start
 * checks can tell whether one is running. Trigger contacts start the hit slowdown or load the Win
 * scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Character_Logic : MonoBehaviour
{
    public GameObject Visuals;
    public float max_speed = 200;
    public float hit_speed = 170;
    
    float VelY;
    bool Jump;
    /// <summary>
    /// Non-null while dip runs, which blocks jumping and a second duck.
    /// </summary>
    Coroutine Duck;
    float speed;
    Coroutine hit;

    private void Start()
    {
        speed = max_speed;
    }
    private void FixedUpdate()
    {
        //jump physics
        
        if (Jump)
        {
            transform.position += Vector3.up * VelY;
            // Gravity per physics step: VelY starts at 3.75, so the rise lasts 19 steps before
            // VelY turns negative.
            VelY -= 0.2f;

            if (VelY < 0 && transform.position.y < 13.6f)
            {
                Jump = false;
                // Snaps to ground height so a landing never leaves the character below 13.6.
                transform.position = new Vector3(transform.position.x, 13.6f, transform.position.z);
            }
            
        }
    }
    private void Update()
    {
        

        //forward
        transform.position += Vector3.forward * Time.deltaTime * speed;

        //left and right
        transform.position += Vector3.right * Input.GetAxis("Horizontal")*1.25f;
        
        //clamping
        if (transform.position.x > 40)
        {
            transform.position = new Vector3(40,transform.position.y,transform.position.z);
        }
        if (transform.position.x < -40)
        {
            transform.position = new Vector3(-40,transform.position.y,transform.position.z);
        }
        
        //start the jump
        if (!Jump && Duck == null && Input.GetAxis("Vertical")>0)
        {
            VelY = 3.75f;
            Jump = true;
        }

        //duck
        if ( Duck == null && !Jump && Input.GetAxis("Vertical")<0)
        {
            Duck = StartCoroutine(dip()); 
        }
    }

    
    //collisions
    private void OnTriggerEnter(Collider other)
    {
        //obstacle collision
        if (other.CompareTag("Spike") && hit == null)
        {
            hit = StartCoroutine(Hit());
        }
        
        //beetarget collision
        if (other.CompareTag("Bee"))
        {
            SceneManager.LoadScene("Win");
        }
            
    }
    
    //animations
    IEnumerator dip()
    {
        float diptime = 0.3f;
        for (float t = 0; t < diptime; t += Time.deltaTime)
        {
            transform.eulerAngles =Vector3.right * 70 * (t/diptime);
            yield return null;
        }

        yield return new WaitForSeconds(0.2f);

        for (float t = 0; t < diptime; t += Time.deltaTime)
        {
            transform.eulerAngles =Vector3.right * 70 * (1-(t/diptime));
            yield return null;
        }
        
        Duck = null;
    }
    IEnumerator Hit()
    {
        speed = hit_speed;

        // About ten 0.2 s toggles blink the visuals for roughly two seconds at hit_speed.
        for (float t = 0; t < 2; t += 0.2f)
        {
            Visuals.SetActive(!Visuals.activeInHierarchy);
            yield return new WaitForSeconds(0.2f);
        }
        
        // Turns the visuals back on, since an odd number of toggles would leave them hidden.
        Visuals.SetActive(true);
        speed = max_speed;
        hit = null;
    }
}
