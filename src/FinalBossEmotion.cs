/*
 * Steers a FlashSprite's frames. Once it reaches frame 109 it jumps to ButtonStartFrame, and after
 * ButtonEndFrame it jumps to 218. When the sprite finishes, it destroys the parent object.
 */
using UnityEngine;
using System.Collections;

public class FinalBossEmotion : MonoBehaviour
{
    public int ButtonStartFrame;
    public int ButtonEndFrame;

    private IEnumerator Start()
    {
        var sprite = GetComponent<FlashSprite>();

        while (sprite.CurrentFrame < 109)
            yield return null;

        sprite.CurrentFrame = ButtonStartFrame;

        while (sprite.CurrentFrame < ButtonEndFrame)
            yield return null;

        sprite.CurrentFrame = 218;

        while (!sprite.Finished())
            yield return null;

        Destroy(transform.parent.gameObject);
    }
}
