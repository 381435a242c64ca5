using UnityEngine;

public class Checkpoint : MonoBehaviour
{
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.gameObject.tag=="Player")
        {
            collision.gameObject.GetComponent<PlayerHealth>().spawnposition = gameObject.transform;
            // Only this script goes, so the respawn point stays and is set only once.
            Destroy(this);
        }
    }
}
