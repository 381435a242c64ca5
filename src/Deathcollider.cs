/*
 * Any 2D collision with a Player-tagged object calls Death on the first PlayerHealth found.
 */
using UnityEngine;

public class Deathcollider : MonoBehaviour
{
    void Start()
    {
        
    }


    void Update()
    {
        
    }


    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            FindObjectOfType<PlayerHealth>().Death();
        }
    }
}
