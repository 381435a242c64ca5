using UnityEngine;

public class Checkpoint : MonoBehaviour
{
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.gameObject.tag=="Player")
        {
            collision.gameObject.GetComponent<PlayerHealth>().spawnposition = gameObject.transform;
            // The checkpoint removes itself, so it sets the respawn point only once.
            Destroy(gameObject);
        }
    }
}
