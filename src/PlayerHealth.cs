/*
 * Health is static, so all instances share one value. When it reaches zero or P is pressed, Death
 * spawns the particle if one is set. Spawn then moves the player to spawnposition, which
 * Checkpoint updates, and refills health, so Death runs once per drop to zero.
 */
using UnityEngine;

public class PlayerHealth : MonoBehaviour
{
    public static float health;
    public float maxhealth;
    public GameObject deathparticle;
    public Transform spawnposition;
    void Start()
    {
        health = maxhealth;

    }


    void Update()
    {
        if (health <= 0)
        {
            Death();
        }
        if (Input.GetKeyDown(KeyCode.P))
        {
            Death();
        }
    }
    public void Death()
    {
        if(deathparticle!=null)
        {
                Instantiate(deathparticle, transform.position, Quaternion.LookRotation(transform.up));

        }
        Spawn();



    }
    public void Spawn()
    {
        transform.position = spawnposition.position;
        health = maxhealth;

    }
}
