/*
 * Moves the body sideways each frame from either a held touch or the Horizontal input axis.
 */
using UnityEngine;

public class Mouvement : MonoBehaviour
{
    //Settings
    Rigidbody2D mumu;
    float speed = 15f;
    private Vector2 touchOrigin = -Vector2.one;

    // Use this for initialization
    void Awake()
    {
        mumu = GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.touchCount > 0)
        {
            Touch myTouch = Input.touches[0];
            // Only a touch held still moves the player; the began, moved and ended phases are
            // ignored.
            if (myTouch.phase == TouchPhase.Stationary)
            {
                Vector2 touchPosition = Input.GetTouch(0).position;
                double halfScreen = Screen.width / 2.0;

                // A touch exactly at the midpoint moves nothing. At speed 15 and 60 fps, each
                // frame shifts the player about 0.25 units.
                if (touchPosition.x < halfScreen)
                {
                    mumu.transform.Translate(Vector2.left * speed * Time.deltaTime);
                }
                else if (touchPosition.x > halfScreen)
                {
                    mumu.transform.Translate(Vector2.right * speed * Time.deltaTime);
                }
            }
        }
        Vector2 velocity = mumu.velocity;
        // With no axis input this writes 0, which stops horizontal physics motion but keeps the
        // vertical velocity.
        velocity.x = Input.GetAxis("Horizontal") * speed;
        mumu.velocity = velocity;
    }

}
