/*
 * Keeps this object beside a tk2d text mesh. Whenever the text changes, it moves the object
 * horizontally to half the estimated text width plus Padding, to the left or right of the text's x
 * position.
 */
using UnityEngine;

public class AttachToText : MonoBehaviour 
{
	private enum AlignEnum
    {
        Left,
        Right
    }

    [SerializeField]
    private tk2dTextMesh TextObject;
    [SerializeField]
    private AlignEnum Align;
    [SerializeField]
    private float Padding;

    private string oldText;
    private void Update()
    {
        // oldText starts as null, so the first Update always positions the object unless the text
        // itself is null.
        if (oldText != TextObject.text)
        {
            var textSize = TextObject.GetEstimatedMeshBoundsForString(TextObject.text).size.x / 2;
            var padding = textSize + Padding;
            // Left negates the offset. A width of 40 and Padding of 5 give 20 + 5 = 25, so the
            // object sits 25 units left of the text.
            padding *= Align == AlignEnum.Left ? -1 : 1;
            transform.SetXPosition(TextObject.transform.position.x + padding);
            oldText = TextObject.text;
        }
    }
}
