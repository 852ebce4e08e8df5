// Stand-in for 2D Toolkit, a sprite and text renderer (not had here): only the members that the
// scripts call, with no drawing.
using UnityEngine;

public class tk2dTextMesh : MonoBehaviour
{
    public string text;

    /// <summary>
    /// One line high, half a unit per character wide.
    /// </summary>
    public Bounds GetEstimatedMeshBoundsForString(string str)
    {
        return new Bounds { size = new Vector3(str.Length * 0.5f, 1f, 0f) };
    }
}

public class tk2dSpriteAnimator : MonoBehaviour
{
    /// <summary>
    /// True until the clip ends; the clip's end sets it false.
    /// </summary>
    public bool Playing = true;
}

/// <summary>
/// A clickable item; its enabled state is what the scripts use.
/// </summary>
public class tk2dUIItem : MonoBehaviour
{
}
