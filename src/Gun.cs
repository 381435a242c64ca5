/*
 * Turns the gun to face the mouse in world space every frame. On a left click it spawns the muzzle
 * flash, if one is set, and a bullet at shootpoint.
 */
using UnityEngine;

public class Gun : MonoBehaviour
{
    //Spawns muzzleflash and bullet
    public GameObject muzzleflash;
    public Transform shootpoint;
    public GameObject bullet;
    //Also turns the gun towards the mouse position
    void Update()
    {
        Vector3 difference = Camera.main.ScreenToWorldPoint(Input.mousePosition) - transform.position;
        float rotz = Mathf.Atan2(difference.y, difference.x) * Mathf.Rad2Deg;
        transform.rotation = Quaternion.Euler(0f, 0f, rotz);
        if(Input.GetMouseButtonDown(0))
        {
            if (muzzleflash != null) 
            {
                Instantiate(muzzleflash, shootpoint.position, Quaternion.LookRotation(transform.right));
            }
            
            // Bullet.Start replaces this spawn rotation, because the bullet aims itself at the
            // mouse.
            Instantiate(bullet, shootpoint.position, Quaternion.LookRotation(transform.right));
        }
    }
}
