/*
 * Extension helpers: one detaches a given drag item from the first slot holding it, the other
 * tests two UI rectangles for intersection.
 */
using UnityEngine;
using UnityEngine.UI;

public static class Extensions
{
    //drag
    public static void RemoveFromSlot(this WhyWhy_Slot[] slots, WhyWhy_DragNDrop drop)
    {
        for (int i = 0; i < slots.Length; i++)
        {
            if (slots[i].whyWhy_DragNDrop == drop)
            {
                slots[i].Remove_DnD();
                break;
            }
        }
    }
    //genika

    public static bool RectOverlaps(this RectTransform rectTransform1, RectTransform rectTransform2)
    {
        // Each Rect takes localPosition as its corner and rect size as extent, so both transforms
        // need the same parent space; touching edges give false, e.g. 10-wide rects at x 0 and 10.
        Rect rect1 = new Rect(rectTransform1.localPosition.x, rectTransform1.localPosition.y, rectTransform1.rect.width, rectTransform1.rect.height);
        Rect rect2 = new Rect(rectTransform2.localPosition.x, rectTransform2.localPosition.y, rectTransform2.rect.width, rectTransform2.rect.height);
        return rect1.Overlaps(rect2);
    }
}
