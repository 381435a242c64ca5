/*
 * Eases the camera toward the target plus offset on each physics step, closing smoothSpeed *
 * deltaTime of the gap: for example, 5 * 0.02 closes 10% per step.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class CameraController : MonoBehaviour
{
    public Transform target;
    public Vector3 offset;
    public float smoothSpeed;
    //Sets target and moves camera along
    void FixedUpdate()
    {
      
        if (target != null)
        {
            Vector3 desiredPosition = target.position + offset;
            Vector3 smoothedposition = Vector3.Lerp(transform.position, desiredPosition, smoothSpeed * Time.deltaTime);
            transform.position = smoothedposition;
        }
        else
        {
            // Until a target exists, it looks up an object named Player on every step.
            if(GameObject.Find("Player")!=null)
            {
                target = GameObject.Find("Player").transform;
            }
           
        }
    }
}
