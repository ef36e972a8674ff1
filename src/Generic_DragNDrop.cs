/*
 * A draggable puzzle piece. Starting a drag frees it from its slot through DragAndDop_Master and
 * returns it to its original parent, on top of its siblings. The drag also records it in the
 * static Selected. Dropping it over a Generic_Drop_Slot hands it to that slot; dropping it
 * anywhere else sends it back to Startposition. Once a slot marks it correct, all drag handling
 * stops.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using TMPro;

public class Generic_DragNDrop : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
{

    public string Text_Contained;

    private Canvas canvas;
    [SerializeField]
    public bool correctPosition;

    public RectTransform rectTransform;

    public Vector2 Startposition;

    private CanvasGroup canvasGroup;

    [SerializeField]
    private Sprite correctet_pos_Sprite;

    /// <summary>
    /// The piece being dragged; Generic_Drop_Slot.Drop reads it, and OnEndDrag clears it after the
    /// drop.
    /// </summary>
    public static Generic_DragNDrop Selected;

    private Transform parent;

    private DragAndDop_Master dnd_Master;

    protected virtual void Awake()
    {
        canvas = GetComponentInParent<Canvas>();
        rectTransform = GetComponent<RectTransform>();
        canvasGroup = GetComponent<CanvasGroup>();
        Startposition = rectTransform.anchoredPosition;
        dnd_Master = GetComponentInParent<DragAndDop_Master>();
        parent = transform.parent;
    }

    
    public void OnBeginDrag(PointerEventData eventData)
    {
        if (!correctPosition)
        {
            ResleaseFromParent();
            canvasGroup.blocksRaycasts = false;
            correctPosition = false;
            transform.SetParent(parent);
            transform.SetAsLastSibling();

            Selected = this;
        }

    }


    public void OnDrag(PointerEventData eventData)
    {
        if (!correctPosition)
        {
            // The pointer delta is in screen pixels, and dividing by scaleFactor converts it to
            // canvas units; for example, 10 px at scale 2 moves 5 units.
            rectTransform.anchoredPosition += eventData.delta / canvas.scaleFactor;
        }
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        if (!correctPosition)
        {
            // pointerEnter can be the slot because this piece stopped blocking raycasts when the
            // drag began.
            if (eventData.pointerEnter == null || eventData.pointerEnter.GetComponent<Generic_Drop_Slot>() == null)
            {
                ResetDnD();
            }

            else
            {
                eventData.pointerEnter.GetComponent<Generic_Drop_Slot>().Drop();
            }




            canvasGroup.blocksRaycasts = true;
            Selected = null;
        }
    }

    public void ResetDnD()
    {
        if (!correctPosition)
        {
            transform.SetParent(parent);
            rectTransform.anchoredPosition = Startposition;

        }

    }

    public void SetToCorrect()
    {
        AudioController.PlaySound("Coin");
        correctPosition = true;
        GetComponent<Image>().sprite = correctet_pos_Sprite;
        if(GetComponentInChildren<TMP_Text>() != null)
            GetComponentInChildren<TMP_Text>().color = Color.black;
        // No longer a raycast target, so it cannot be picked up again.
        canvasGroup.blocksRaycasts = false;
    }

    public void ResleaseFromParent()
    {
        dnd_Master.RemoveFromSlot(this);
    }
}
