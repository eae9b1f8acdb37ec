/*
 * Keeps lives and score as statics shared with Collector and Spawner, changes them on tagged
 * triggers, and reloads the scene when lives run out. Awake resets both statics to 3 and 0 because
 * static fields keep their values across scene reloads, then shows them in the ScoreText and
 * TextVie UI texts.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Score : MonoBehaviour
{
    //Settings
    public static int vies = 3;
    Text TextVie;
    public static int score;
    Text scoreText;
    Animator anim;

    // Use this for initialization
    void Awake()
    {
        vies = 3;
        score = 0;
        anim = GetComponent<Animator>();
        scoreText = GameObject.Find("ScoreText").GetComponent<Text>();
        scoreText.text = score.ToString();
        TextVie = GameObject.Find("TextVie").GetComponent<Text>();
        TextVie.text = vies.ToString();
    }

    void Update ()
    {
        // Two hits in one frame can take the count below zero.
        if (vies <= 0)
    { transform.position = new Vector2(0, 100);
            // While vies stays at or below zero, this branch runs on every frame until the reload
            // happens.
            StartCoroutine(RestartGame());
        }

    }

    void OnTriggerEnter2D (Collider2D target)
    {
        // Pierre ends the round at once, whatever lives are left. Marron and Goodgrade cost a
        // life, Badgrade adds a point, and Chocolat adds a point and restores one life up to the
        // cap of 3.
        if (target.tag == "Pierre")
        {
            transform.position = new Vector2(0, 100);
            target.gameObject.SetActive(false);
            StartCoroutine(RestartGame());
            anim.Play("Manger");
        }

        else if (target.tag == "Marron")
        {
            target.gameObject.SetActive(false);
            vies--;
            TextVie.text = vies.ToString();
            anim.Play("Manger");
        }

        else if (target.tag == "Badgrade")
        {
            target.gameObject.SetActive(false);
            score++;
            scoreText.text = score.ToString();
            anim.Play("Manger");
        }

        else if (target.tag == "Goodgrade")
        {
            target.gameObject.SetActive(false);
            vies--;
            TextVie.text = vies.ToString();
            anim.Play("Manger");
        }
        else if (target.tag == "Chocolat")
        {
            target.gameObject.SetActive(false);
            score++;
            scoreText.text = score.ToString();
            anim.Play("Manger");
            if (vies < 3)
            {
                vies++;
                TextVie.text = vies.ToString();
            }

        }
        else
        {
            // Colliders with any other tag just return the animator to Idle.
            anim.Play("Idle");
        }
    }
    /// <summary>
    /// Waits in real time, so Time.timeScale does not stretch the delay. It then reloads the active
    /// scene by name, which runs Awake again and resets the counters.
    /// </summary>
    IEnumerator RestartGame()
    {
        // Wait half a second
        yield return new WaitForSecondsRealtime(0.5f);
        //il faut load le game scene
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

    /// <summary>
    /// After half a real second, clears the animator's Eat flag.
    /// </summary>
    IEnumerator PauseAnim()
    {
        // Wait half a second
        yield return new WaitForSecondsRealtime(0.5f);
        //il faut stop l'animation
        anim.SetBool("Eat", false);
    }
} 
