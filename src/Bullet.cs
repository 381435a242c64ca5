/*
 * A projectile that aims at the mouse when created and then flies straight. On hitting a wall or a
 * Killedbyplayer object, it spawns a hit effect tinted with the target sprite's colour and removes
 * itself; a Killedbyplayer target also loses dmg Health.
 */
using UnityEngine;


public class Bullet : MonoBehaviour
{
    public GameObject hitparticle;
    public float dmg;
    // Start is called before the first frame update
    void Start()
    {
        Vector3 difference = Camera.main.ScreenToWorldPoint(Input.mousePosition) - transform.position;
        float rotz = Mathf.Atan2(difference.y, difference.x) * Mathf.Rad2Deg;
        transform.rotation = Quaternion.Euler(0f, 0f, rotz);
    }

    // Update is called once per frame
    void Update()
    {
        
        // Travels 50 world units per second along its local right axis.
        transform.position += transform.right * Time.deltaTime * 50;   
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.gameObject.tag=="Wall")
        {
            var curhit =  Instantiate(hitparticle, gameObject.transform.position, Quaternion.LookRotation(transform.right)).GetComponent<ParticleSystem>().main;
            curhit.startColor = collision.gameObject.GetComponent<SpriteRenderer>().color;
            Destroy(gameObject);
        }

        if (collision.gameObject.GetComponent<Killedbyplayer>() != null)
        {
            var curhit = Instantiate(hitparticle, gameObject.transform.position, Quaternion.LookRotation(transform.right)).GetComponent<ParticleSystem>().main;
            curhit.startColor = collision.gameObject.GetComponent<SpriteRenderer>().color;
            // Destroy only takes effect after the frame's updates, so the damage line below still
            // runs.
            Destroy(gameObject);
            collision.gameObject.GetComponent<Killedbyplayer>().Health-=dmg;
        }
        


    }
}
