/*
 * A melee weapon whose BoxCollider2D stays off except for a short window in each left-click stab.
 * Any Killedbyplayer object it touches during that window loses dmg Health.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Knife : MonoBehaviour
{
    public float dmg;
    BoxCollider2D Bcollider;
    public GameObject hitpoint;
    public SpriteRenderer srend;
    public Animator anim;
    // Update is called once per frame
    public void Update()
    {
        // The collider is fetched and switched off lazily on the first Update.
        if (Bcollider==null)
        {
            Bcollider = gameObject.GetComponent<BoxCollider2D>();
            Bcollider.enabled = false;
        }
        if (Input.GetMouseButtonDown(0))
        {
            StartCoroutine(stab());
        }
    }
    IEnumerator stab()
    {
        // The Attack flag blocks overlapping stabs: clicks during the 0.4 second sequence start
        // coroutines that end at once.
        if(anim.GetBool("Attack")==false)
        {
            anim.SetBool("Attack", true);
            yield return new WaitForSeconds(0.35f);
            Bcollider.enabled = true;
            yield return new WaitForSeconds(0.05f);
            anim.SetBool("Attack", false);
            Bcollider.enabled = false;
        }
     }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.GetComponent<Killedbyplayer>() != null)
        {
            collision.gameObject.GetComponent<Killedbyplayer>().Health -= dmg ;
        }
    }
 
}
