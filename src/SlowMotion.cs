/*
 * Holding Space re-applies slow motion every frame and sets the camera's Slow flag. Releasing
 * Space clears only the flag, because TimeManager restores the speed.
 */
using TMPro;
using UnityEngine;
using UnityEngine.Serialization;

public class SlowMotion : MonoBehaviour
{
    public TimeManager timemanager;
    public Animator Cameraanim;

    void Update()
    {
        if (Input.GetKey(KeyCode.Space))
        {
            timemanager.Slowdown();
            Cameraanim.SetBool("Slow", true);
        }
        if (Input.GetKeyUp(KeyCode.Space))
        {
            Cameraanim.SetBool("Slow", false);
        }

    }

}
