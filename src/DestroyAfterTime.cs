/*
 * Destroys its game object LifeTime seconds after Start; a LifeTime of zero destroys it at the end
 * of that frame.
 */
using UnityEngine;

public class DestroyAfterTime : MonoBehaviour 
{
	public float LifeTime;

	private void Start () 
    {
        Destroy(gameObject, LifeTime);
	}
}
