/*
 * Scales the sprite's x so its width fills the visible width of the main orthographic camera; y
 * and z scale are kept.
 */
using UnityEngine;

public class Backgroud : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        SpriteRenderer spriteRenderer = GetComponent<SpriteRenderer>();

        Vector3 currentSpriteScale = transform.localScale;
        float currentWithSprite = spriteRenderer.sprite.bounds.size.x;
        float entireSizeCamera = Camera.main.orthographicSize * 2;
        // For example, orthographicSize 5 on a 1920x1080 screen gives 10/1080*1920 ≈ 17.78 world
        // units, so a 4-unit-wide sprite gets an x scale of about 4.44.
        float calculNewScale = entireSizeCamera / Screen.height * Screen.width;
        currentSpriteScale.x = calculNewScale / currentWithSprite;
        transform.localScale = currentSpriteScale;
    }
}
