// Stand-in for the Flash sprite player, a renderer (not had here): it steps through its frames
// with no drawing.
using UnityEngine;

public class FlashSprite : MonoBehaviour
{
    public int FrameCount;

    public int CurrentFrame { get; set; }

    /// <summary>
    /// True on the last frame.
    /// </summary>
    public bool Finished()
    {
        return CurrentFrame >= FrameCount - 1;
    }

    private void Update()
    {
        if (!Finished())
            CurrentFrame++;
    }
}
