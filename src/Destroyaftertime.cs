/*
 * Runs once at Start and schedules destruction after 'when' seconds, either of Objecttoodestroy
 * or, if destroyself is set, of this object.
 */
using UnityEngine;
using UnityEngine.UI;

public class Destroyaftertime : MonoBehaviour
{
    public GameObject Objecttoodestroy;
    public float when;
    public bool destroyself;

    void Start()
    {
        if(destroyself == false)
        {
            Destroy(Objecttoodestroy, when);
        }
        else
        {
            Destroy(this.gameObject, when);
        }
      
    }
}
