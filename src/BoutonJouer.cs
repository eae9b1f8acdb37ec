/*
 * Switches Unity scenes by build index through Application.LoadLevel: PLayGame loads 1, Regles
 * loads 2, and Retour returns to 0.
 */
using UnityEngine;

[System.Serializable]
public class BoutonJouer : MonoBehaviour
{
    public virtual void PLayGame()
    {
        Application.LoadLevel(1);
    }

    public virtual void Regles()
    {
        Application.LoadLevel(2);
    }

    public virtual void Retour()
    {
        Application.LoadLevel(0);
    }

    public virtual void Main()
    {
    }
}
