/*
 * Moves an enemy between randomly chosen patrol points, or toward the player while a player-layer
 * collider is inside the check circle and following is allowed. Touching a "Hook" trigger turns
 * this script off and frees the Rigidbody2D. hook.OnDestroy later turns the script back on and
 * refreezes X position and rotation.
 */
using UnityEngine;

public class Bug_Controller : MonoBehaviour
{
    public Transform[] patrolpoints;
    bool foundplayer;
    public Transform playercheck;
    public float checkRadius;
    public LayerMask whatIsPlayer;
    private int randomspot;
    public GameObject player;
    public float patrolspeed;
    public float attackspeed;
    public bool followplayerwhenclose = true;
    // Start is called before the first frame update
    void Start()
    {
        // Integer Random.Range excludes the upper bound, so the index falls inside patrolpoints.
        randomspot = Random.Range(0, patrolpoints.Length);
    }

    void FixedUpdate()
    {
        foundplayer = Physics2D.OverlapCircle(playercheck.position, checkRadius, whatIsPlayer);
        if (foundplayer == true && followplayerwhenclose == true)
        {
            player = Physics2D.OverlapCircle(playercheck.position, checkRadius, whatIsPlayer).gameObject;
            transform.position = Vector2.MoveTowards(transform.position, player.gameObject.transform.position, attackspeed * Time.deltaTime);

        }
        else
        {
            transform.position = Vector2.MoveTowards(transform.position, patrolpoints[randomspot].position, patrolspeed * Time.deltaTime);
            // Once within 0.2 units, a new point is drawn, which may be the same point again.
            if (Vector2.Distance(transform.position, patrolpoints[randomspot].position) < 0.2f)
            {
                randomspot = Random.Range(0, patrolpoints.Length);
            }
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Hook")
        {
            gameObject.GetComponent<Bug_Controller>().enabled = false;
            gameObject.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.None;
        }
    }
}
