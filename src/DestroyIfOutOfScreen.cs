/*
 * Destroys its game object once its position leaves the main orthographic camera's extents,
 * measured around the world origin rather than the camera's position.
 */
using UnityEngine;

public class DestroyIfOutOfScreen : MonoBehaviour
{
    private void Update()
    {
        var verticalSize = Camera.main.orthographicSize;
        // Half-width of the view: an orthographicSize of 5 with an aspect of 1.6 gives 8.
        var horizontalSize = verticalSize * Camera.main.aspect;
        if (transform.position.x > horizontalSize ||
            transform.position.x < (-horizontalSize) ||
            transform.position.y > verticalSize ||
            transform.position.y < (-verticalSize))
        {
            Destroy(gameObject);
        }
    }
}
