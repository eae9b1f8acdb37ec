/*
 * Spawns prefabs one at a time from a coroutine that restarts itself, while Update picks the next
 * prefab and the delay from Score.score on every frame. The first spawn comes after 4 seconds;
 * later ones wait temps, which gets shorter as the score rises.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Spawner : MonoBehaviour {

    //Settings

    [SerializeField]
    GameObject[] Objects;
    int objet = 1;
    int valeur;
    float temps = 0.7f;
    BoxCollider2D col;
    int x1;// limite a gauche de l'ecran
    int x2;//limite a droite de l'ecran
    static int Nscore;
    Text scoreText;

    // Use this for initialization
    void Awake ()
    {
        col = GetComponent<BoxCollider2D>();
        x1 = -7;
        x2 = 7;
    }

    void Start()
    {

        StartCoroutine(SpawnObjects(4));
    }

    // Update is called once per frame
    void Update ()
    {
        Nscore = Score.score;
        // A score of 10 or less gives 0.7 s, 20 or more gives 0.5 s, and 11 to 19 gives 0.6 s.
        if (Nscore <= 10)
        {
            temps = 0.7f;
        }
        else if (Nscore >= 20)
        {
            temps = 0.5f;
        }
        else if (Nscore >= 10)
        {
            temps = 0.6f;
        }

        valeur = UnityEngine.Random.Range(0, 100);
        // Over 0..99, index 0 takes 25 values, indices 1 and 2 take 24 each, 3 takes 23 and 4 only
        // 4, so Objects needs at least five entries.
        if(valeur <= 24)
        {
            objet = 0;
        }
        if (valeur > 24 && valeur <= 48)
        {
            objet = 1;
        }
        if (valeur > 48 && valeur <= 72)
        {
            objet = 2;
        }
        if (valeur > 72 && valeur <= 95)
        {
            objet = 3;
        }
        if (valeur > 95)
        {
            objet = 4;
        }
    }

    IEnumerator SpawnObjects(float time)
    {
        //Wait for the given time
        yield return new WaitForSeconds(time);
        Vector2 temp = transform.position;
        // Integer Range excludes the max, so x is a whole number from -7 to 6.
        temp.x = UnityEngine.Random.Range(x1, x2);
        Instantiate(Objects[objet], temp, Quaternion.identity);
        StartCoroutine(SpawnObjects(temps));
    }
}
