/*
 * Trigger handler that deactivates any entering object tagged Pierre, Marron, Badgrade, Goodgrade
 * or Chocolat. Of these, only Badgrade also costs a life.
 */
using UnityEngine;
using UnityEngine.UI;

public class Collector : Score
{
    //Ensemble des elements à supprimer avec une action nulle
    Text TextVie;

    void Awake()
    {
        TextVie = GameObject.Find("TextVie").GetComponent<Text>();

    }

    private void OnTriggerEnter2D(Collider2D target)
    {
        if (target.tag == "Pierre")
        {
            target.gameObject.SetActive(false);
        }

        if (target.tag == "Marron")
        {
            target.gameObject.SetActive(false);
        }

        if (target.tag == "Badgrade")
        {
            // vies is the static counter declared in Score, so this decrement is the same value
            // Score.Update checks to restart the scene at zero or below.
            vies--;
            TextVie.text = vies.ToString();
            target.gameObject.SetActive(false);
        }

        if (target.tag == "Goodgrade")
        {
            target.gameObject.SetActive(false);
        }
        if (target.tag == "Chocolat")
        {
            target.gameObject.SetActive(false);
        }

    }
}
