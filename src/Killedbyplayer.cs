/*
 * Holds a health value and shows a fill bar once health differs from Maxhealth. Each frame it
 * checks for zero or less, then spawns an optional splatter and destroys this object or its
 * parent.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class Killedbyplayer : MonoBehaviour
{

	public bool Animated;
	public bool killparent;

	[HideInInspector] public float Health = 100;
	public float Maxhealth;

	public GameObject deathsplatter;
	public Image HealthSlider;

	private void Awake()
	{
		// Health starts at Maxhealth, replacing the field default of 100.
		Health = Maxhealth;

		if (HealthSlider != null)
		{
			HealthSlider.transform.parent.gameObject.SetActive(false);
		}

	}

	void Update()
    {

		//Updates health slider and activates it;
		if (Health != Maxhealth && HealthSlider != null)
		{
			HealthSlider.transform.parent.gameObject.SetActive(true);
		}

		if (HealthSlider != null)
		{
			// The fill is the health fraction, so 25 of 100 gives 0.25.
			HealthSlider.fillAmount = Health / Maxhealth;
		}

		//When health dips kill the object, and spawn death splatter if it has one.
		if (Health <= 0)
		{

			if (deathsplatter != null)
			{
				GameObject t = Instantiate(deathsplatter, transform.position, Quaternion.identity);
				// The integer overload of Random.Range excludes its maximum, so the z angle is a
				// whole degree from -135 to -71.
				t.transform.rotation = Quaternion.Euler(0, 0, UnityEngine.Random.Range(-135, -70));
            }
			

			if(killparent == true)
			{
				// This path needs the object to have a parent.
				Destroy(this.gameObject.transform.parent.gameObject);
			}
			else
			{
				Destroy(this.gameObject);
			}

		}

    }

	
}
