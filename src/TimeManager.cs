/*
 * Slowdown drops timeScale to slowdownFactor, and Update raises it back toward 1 using real time.
 */
using TMPro;
using UnityEngine;
using UnityEngine.Serialization;

public class TimeManager : MonoBehaviour
{
    public float slowdownFactor = 0.05f;
    public float slowdownLength = 2f;
   
    void Update()
    {
        // With slowdownLength 2, timeScale gains 1 per real second, so it climbs from 0.05 to the
        // clamp of 1 in about 0.95 seconds.
        Time.timeScale += (2f / slowdownLength) * Time.unscaledDeltaTime;
        Time.timeScale = Mathf.Clamp(Time.timeScale, 0f, 1f);
    }

    public void Slowdown()
    {
        Time.timeScale = slowdownFactor;
        Time.fixedDeltaTime = Time.timeScale *.02f;
    }
}
