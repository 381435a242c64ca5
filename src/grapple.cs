/*
 * Runs the player's grappling rope: a right-click spawns a hook and shows the line, and the hook
 * calls retract on impact. A wall hit enables the player's spring to the hit point, which shortens
 * by 7 per second down to about 1. An enemy hit instead adds a spring on the enemy that shortens
 * by 50 per second, pulling the enemy in. Releasing the button hides the line, disables the spring
 * and destroys the hook and the enemy joint.
 */
using UnityEngine;

public class grapple : MonoBehaviour
{
    SpringJoint2D springjoint;
    Transform player;
    LineRenderer linerend;
    public GameObject grappleprefab;
    GameObject hookinstance;
    bool retractbool;

    /// <summary>
    /// This static value is copied from springjoint.distance every frame so other scripts can read
    /// it.
    /// </summary>
    public static float grappledistance;

    public static bool grappling;
    Vector3 where;
    GameObject collisionobject;
    public Transform R_arm;
    SpringJoint2D sp;
    void Start()
    {
        springjoint = GetComponent<SpringJoint2D>();
        player = gameObject.transform;
        linerend = GetComponent<LineRenderer>();
    }
    void Update()
    {
      
        grappledistance = springjoint.distance;
        if (Input.GetMouseButtonDown(1))
        {
            if(hookinstance!=null)
            {
                Destroy(hookinstance);
            }
            hookinstance = Instantiate(grappleprefab, transform.position, Quaternion.identity);
            linerend.enabled = true;
        }
        if (Input.GetMouseButtonUp(1))
        {
            linerend.enabled = false;
            springjoint.enabled = false;
            Destroy(hookinstance);
            grappling = false;

            if(sp!=null)
            {
                Destroy(sp);
            }
        }
        if (springjoint.distance > 1)
        {
            springjoint.distance -= 7 * Time.deltaTime;
        }

        if(sp!=null)
        {
            // With no connected body, connectedAnchor is a world point, so it is reset to the
            // player's position every frame.
            sp.connectedAnchor = transform.position;
            sp.distance -= 50 * Time.deltaTime;
            // The hook is parented to the enemy, so its local position equals the joint anchor.
            hookinstance.transform.localPosition = sp.anchor;

        }
       
      if(linerend.enabled == true)
        {
           
            linerend.SetPosition(0, new Vector3(transform.position.x, transform.position.y, 0.1f));
            linerend.SetPosition(1, hookinstance.transform.position);

        }


    }

   
    public void retract(Vector3 position, bool retractable, GameObject collison)
    {
       
        grappling = true;
        springjoint.enabled = true;
        springjoint.connectedAnchor = position;
        collisionobject = collison;
       
        if(retractable==true)
        {
            where = Vector3.zero;

            if (sp != null)
            {
                Destroy(sp);
              
            }
            sp = collison.AddComponent<SpringJoint2D>();
            springjoint.enabled = false;
            sp.enableCollision = true;
            where = position;
            sp.anchor = collison.transform.InverseTransformPoint(position);
            // Cleared so that PlayerController keeps horizontal control while the enemy is pulled.
            grappling = false;

        }
    }

}
