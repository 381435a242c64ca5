/*
 * Types a location name into a label one character per speed seconds, wrapped in tildes, then
 * clears it four seconds later. A call is ignored while the label still shows text.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.UI;

public class LocationText : MonoBehaviour
{
    public TextMeshProUGUI Text;
    public float speed = .1f;
    private string currenttext = "";

    public void Starta(string displaytext)
    {
        if (Text.text == "")
        {
            StartCoroutine(ShowText(displaytext));
        }

    }
   public IEnumerator ShowText(string display)
    {
        display = "~" + display + "~";

        for(int i = 0; i< display.Length; i++)
        {
            // For example, "Cave" becomes "~Cave~" and is shown as "~", then "~C", and so on.
            currenttext = display.Substring(0,i + 1);
            Text.text = currenttext;
            yield return new WaitForSeconds(speed);
        }

        yield return new WaitForSeconds(4);
        Text.text = "";
    }


}
