/*
 * Destroys its game object when an OutOfHealthEvent is raised for it. The listener is registered
 * for this game object only while the component is enabled.
 */
using UnityEngine;

public class DestroyOnOutOfHealth : MonoBehaviour
{
    private void OnEnable()
    {
        NEvent.AddListener<OutOfHealthEvent>(gameObject, OnOutOfHealth);
    }

    private void OnDisable()
    {
        NEvent.RemoveListener<OutOfHealthEvent>(gameObject, OnOutOfHealth);
    }

    private void OnOutOfHealth(OutOfHealthEvent outOfHealthEvent)
    {
        Destroy(gameObject);
    }
}
