/*
 * Moves this object each physics step to follow a target plus Offset, either on all axes or on one
 * axis only.
 */
using UnityEngine;
using UnityEngine.UI;

public class Stayontransform : MonoBehaviour
{
	public Transform Transformsticktoo;
	public Vector3 Offset;
	public bool onlyX;
	public bool onlyY;

	private void FixedUpdate()
    {
		if (Transformsticktoo != null)
		{
			if (onlyX == false && onlyY == false)
			{
				transform.position = Transformsticktoo.position + Offset;
			}

			if (onlyX == true && onlyY == false)
			{
				// With onlyX set, y and z are taken straight from Offset and do not depend on the
				// target.
				transform.position = new Vector3(Transformsticktoo.position.x + Offset.x, Offset.y, Offset.z);
			}

			if (onlyX == false && onlyY == true)
			{
				transform.position = new Vector3(Offset.x, Transformsticktoo.position.y + Offset.y, Offset.z);
			}

			// Setting both flags behaves like setting neither, so the object follows on all axes.
			if (onlyX == true && onlyY == true)
			{
				transform.position = Transformsticktoo.position + Offset;
			}
		}


    }
}
