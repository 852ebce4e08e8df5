/*
 * Destroys its game object whenever OnFinishPath is invoked on it.
 */
using UnityEngine;

public class DestroyOnFinishPath : MonoBehaviour
{
    private void OnFinishPath()
    {
        Destroy(gameObject);
    }    
}
