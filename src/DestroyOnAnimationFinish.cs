/*
 * Destroys its object once its tk2d sprite animator stops playing, optionally giving it a random z
 * rotation first.
 */
using UnityEngine;

public class DestroyOnAnimationFinish : MonoBehaviour {
    private tk2dSpriteAnimator _animator;

    public bool rotate = true;

    private void Start()
    {
        if(rotate)
        {
            transform.rotation = Quaternion.Euler(0,0,Random.Range(0f,360f));
        }
        _animator = GetComponent<tk2dSpriteAnimator>();
    }

    private void Update()
    {
        // Checked from the first Update on, so an animator that is not playing yet destroys the
        // object at once.
        if (!_animator.Playing)
            Destroy(gameObject);
    }

}
