/*
 * Keeps the camera 50 units behind Character on z, centered at x 0, at its own height.
 */
using UnityEngine;

public class Camera_Script : MonoBehaviour
{

    public Transform Character;
    

    private void Start()
    {
    }

    private void LateUpdate()
    {
        transform.position = new Vector3(0, transform.position.y, Character.position.z - 50f);
    }
}
