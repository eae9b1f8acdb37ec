using UnityEngine;

public class Bounds : MonoBehaviour
{
    //Settings
    private float minX;
    private float maxX;

    // Use this for initialization
    void Start()
    {
        // Top-right screen corner in world units; negating it for minX assumes the camera is
        // centered at x = 0.
        Vector3 MaxCorner = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height, 0));
        // Set bounds on chacater movment and map limits
        this.minX = -MaxCorner.x + 1.8f;
        // Keeps the character 1.8 units inside each edge.
        this.maxX = MaxCorner.x - 1.8f;

    }

    private void Update()
    {

        Vector3 pos = this.transform.position;

        if (pos.x > maxX)
        {
            pos.x = maxX;
        }

        if (pos.x < minX)
        {
            pos.x = minX;
        }

        this.transform.position = pos;
    }

}
