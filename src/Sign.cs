/*
 * When the Player enters its trigger, it passes its Location string to the first LocationText
 * found.
 */
using UnityEngine;

public class Sign : MonoBehaviour
{
    public string Location;
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            FindObjectOfType<LocationText>().Starta(Location);
        }
    }
}
