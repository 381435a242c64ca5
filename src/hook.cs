/*
 * The grappling hook projectile faces the mouse when created and flies at 30 units per second
 * until a trigger hit. It then reports the hit point to the grapple script. A wall hit anchors the
 * player's spring, while an enemy hit parents the hook to the enemy and pulls the enemy in. Each
 * hit switches the hook's collider off.
 */
using UnityEngine;

public class hook : MonoBehaviour
{
    bool hit;
    GameObject hookedobject;
    Vector3 hitposition;
    GameObject collisionobject;
    private void Awake()
    {
        Vector3 difference = Camera.main.ScreenToWorldPoint(Input.mousePosition) - transform.position;
        float rotz = Mathf.Atan2(difference.y, difference.x) * Mathf.Rad2Deg;
        transform.rotation = Quaternion.Euler(0f, 0f, rotz);
    }

    private void FixedUpdate()
    {
        if (hit == false)
        {
            transform.position += transform.right * Time.deltaTime * 30;
        }
       


    }

    /// <summary>
    /// When the hook is destroyed, a hooked enemy gets its Bug_Controller back, an upright rotation
    /// and frozen X position and rotation. This undoes Bug_Controller's reaction to the Hook
    /// trigger.
    /// </summary>
    private void OnDestroy()
    {
        if(collisionobject!=null)
        {
            if(collisionobject.tag=="Enemy")
            {
                collisionobject.gameObject.GetComponent<Bug_Controller>().enabled = true;
                collisionobject.transform.eulerAngles = Vector3.zero;
                collisionobject.gameObject.GetComponent<Rigidbody2D>().constraints =  RigidbodyConstraints2D.FreezePositionX | RigidbodyConstraints2D.FreezeRotation;
            }
        }
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Wall")
        {
            hit = true;

            FindObjectOfType<grapple>().retract(transform.position, false, collision.gameObject);

            gameObject.GetComponent<Collider2D>().enabled = false;

        }
        if (collision.gameObject.tag == "Enemy")
        {
            hit = true;
            collisionobject = collision.gameObject;
            FindObjectOfType<grapple>().retract(transform.position, true, collision.gameObject);

           
            gameObject.transform.parent = collision.gameObject.transform;
            hookedobject = collision.gameObject;
            hitposition = transform.position;
            gameObject.GetComponent<Collider2D>().enabled = false;

        }
    }
}
