using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Answer piece for the cause tree; once a slot marks it correct it ignores drags.
/// </summary>
public class WhyWhy_DragNDrop : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
{

    //Position when the game starts
    public Vector2 Startposition;
    //Position it goes back to once taken out of a slot
    private Vector2 first_Position;

    //Static Dnd
    public static WhyWhy_DragNDrop Selected;

    //Screens Canvas
    private Canvas canvas;
    //Own transform
    public RectTransform rectTransform;
    //Canvasgroup
    private CanvasGroup canvasGroup;

    //A list of lists of correct answers for the children
    [System.Serializable]
    public class ChildList
    {
        public List<string> correctAnswers = new List<string>();
    }
    /// <summary>
    /// Nested in a serializable class because Unity can't serialize a list of lists directly; entry
    /// i feeds child slot i of a parent slot.
    /// </summary>
    public List<ChildList> child_Correct_answers = new List<ChildList>();

    //Text contained
    public string text_Contained;
    public bool correctPosition;

    //Correct sprite
    [SerializeField] private Sprite correctet_pos_Sprite;

    protected virtual void Awake()
    {
        //Getting canvas in parents
        canvas = GetComponentInParent<Canvas>();

        //Getting own rect + canvasgroup
        rectTransform = GetComponent<RectTransform>();
        canvasGroup = GetComponent<CanvasGroup>();

        //Setting start position
        Startposition = rectTransform.anchoredPosition;
        first_Position = Startposition;
    }

    protected virtual void Start()
    {
        //Getting own text
        text_Contained = GetComponentInChildren<TMP_Text>().text;
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        if (!correctPosition)
        {
            //Can't hover over itself
            canvasGroup.blocksRaycasts = false;

            //Removing itself form the current slot it is in, if any
            WhyWhy_Tree_Controller.Instance.RemoveFromSlot(this);
            //Out of the slot, a reset sends it back to where it started
            Startposition = first_Position;

            //Setting selected to itself
            Selected = this;
            //Not in the right slot
            correctPosition = false;

            //Getting the last parent of itself, so its above all other DND objects
            transform.SetAsLastSibling();
        }
    }

    public void OnDrag(PointerEventData eventData)
    {
        if (!correctPosition)
        {
            //Moving itself by the mouse position
            rectTransform.anchoredPosition += eventData.delta / canvas.scaleFactor;
        }
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        if (!correctPosition)
        {
            // Unity sends OnDrop to the slot before this runs, so Selected is still set; a drop
            // anywhere but directly on a slot sends the piece back to Startposition.
            if (eventData.pointerEnter == null || eventData.pointerEnter.GetComponent<WhyWhy_Slot>() == null)
            {
                ResetDnD();
            }

            //Can hover on raycast again
            canvasGroup.blocksRaycasts = true;
            //Nothing stays selected after the drag, so dragging a locked piece drops nothing
            Selected = null;
        }
    }

    public void ResetDnD()
    {
        if (!correctPosition)
        {
            //Reseting position to start position
            rectTransform.anchoredPosition = Startposition;
        }
    }

    //Set to correct in current slot
    public void SetToCorrect()
    {
        correctPosition = true;
        GetComponent<Image>().sprite = correctet_pos_Sprite;
        GetComponentInChildren<TMP_Text>().color = Color.black;
    }


}
