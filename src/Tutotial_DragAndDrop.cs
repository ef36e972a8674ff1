using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Tutorial card that swings both ways once on start, then lets a horizontal drag of more than 60
/// units pick the left or right choice.
/// </summary>
public class Tutotial_DragAndDrop : MonoBehaviour, IBeginDragHandler, IEndDragHandler, IDragHandler
{
    //CanvasGroup
    private CanvasGroup canvasGroup;

    //Controller
    private Tutorial_Card card_Controller;

    //Mover object
    private Vector3 current_Position;
    private Vector2 original_Pos;
    private Vector2 last_Position;
    private RectTransform rectTransform;

    //Direction that the card is moving
    public string direction;

    //Choice areas
    [SerializeField]
    private Tutorial_CardChoiceArea left_Choice_Area;
    [SerializeField]
    private Tutorial_CardChoiceArea right_Choice_Area;

    //Distance
    [SerializeField]
    private float dragging_distance;

    //Tweening
    private bool tweening = false;

    //Direction the dragging distance was last reset for
    private string reset = null;


    /// <summary>
    /// The card's Image ignores raycasts until ShowOff ends, so the player can't grab the card
    /// mid-demo.
    /// </summary>
    private void Awake()
    {
        //Get Components
        canvasGroup = GetComponent<CanvasGroup>();
        card_Controller = GetComponentInParent<Tutorial_Card>();
        rectTransform = GetComponent<RectTransform>();


        //Set values
        original_Pos = rectTransform.anchoredPosition;
        //Can't move at the start
        GetComponent<UnityEngine.UI.Image>().raycastTarget = false;
    }

    public void Start()
    {
        StartCoroutine(ShowOff());
    }

    /// <summary>
    /// Turning off blocksRaycasts lets the pointer reach the choice areas under the card while
    /// dragging; OnEndDrag turns it back on.
    /// </summary>
    public void OnBeginDrag(PointerEventData eventData)
    {
        //Make car mover and card mover invisible to raycast to be able to hover over the choice items
        canvasGroup.blocksRaycasts = false;
        card_Controller.card_Dragging = true;
        //Make sure last position is updated
        last_Position = eventData.position;
        //A new drag resets the dragging distance
        reset = null;
    }

    public void OnDrag(PointerEventData eventData)
    {
        // Once the controller reports a choice, drags no longer tilt the card, though
        // last_Position still updates.
        if (!card_Controller.ChoiceTaken)
        {
            //Get mouse position
            current_Position = eventData.position;

            //Check if mouse position x is bigger than last position x --> going right
            if (current_Position.x > last_Position.x)
            {
                // reset holds the direction it was zeroed for, so the distance is zeroed once per
                // change of direction, not on every frame before 60.
                if (direction != "Moving Right" && !card_Controller.ChoiceTaken && reset != "Moving Right")
                {
                    //Resetting dragging distance, cancel all Tweens, set tweening to false and set direction to null
                    dragging_distance = 0;
                    // cancelAll stops every running LeanTween, including the one whose EndTweening
                    // would clear tweening, so the flag is cleared by hand.
                    LeanTween.cancelAll();
                    tweening = false;
                    direction = null;
                    reset = "Moving Right";
                }
                //Adding the current dragging distance
                dragging_distance += Mathf.Abs(current_Position.x - last_Position.x);
                //If the dragging distance is greater than 60, fade in corresponding choice card
                if (dragging_distance > 60)
                {
                    // Distance sums absolute x steps in screen pixels: moves of 25, 20 and 20 give
                    // 65, which passes 60.
                    reset = null;
                    //Set direction and starting to tween
                    direction = "Moving Right";
                    //Only start one tween
                    if (!tweening)
                    {
                        tweening = true;
                        // Negative z tilts toward the right choice; the left branch uses +15.
                        LeanTween.rotateZ(gameObject, -15, 0.5f).setOnComplete(EndTweening);
                    }
                    //Show corresponding card, hide other one
                    right_Choice_Area.CardChoice();
                    left_Choice_Area.HideChoice();
                }
            }
            //Does the same procedure but the other way around in case the dragging is going left
            else if (current_Position.x < last_Position.x)
            {
                if (direction != "Moving Left" && !card_Controller.ChoiceTaken && reset != "Moving Left")
                {
                    dragging_distance = 0;
                    LeanTween.cancelAll();
                    tweening = false;
                    direction = null;
                    reset = "Moving Left";
                }
                dragging_distance += Mathf.Abs(current_Position.x - last_Position.x);
                if (dragging_distance > 60)
                {
                    reset = null;
                    direction = "Moving Left";
                    if (!tweening)
                    {
                        tweening = true;
                        LeanTween.rotateZ(gameObject, 15, 0.5f).setOnComplete(EndTweening);
                    }
                    left_Choice_Area.CardChoice();
                    right_Choice_Area.HideChoice();
                }
            }
        }
        //Set last position
        last_Position = eventData.position;
    }

    private void EndTweening()
    {
        tweening = false;
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        //Choose card
        canvasGroup.blocksRaycasts = true;
        card_Controller.card_Dragging = false;

        //Reset position if no choice was taken
        if (!card_Controller.ChoiceTaken)
        {
            // Rotation and position ease back together over 0.5 s.
            LeanTween.rotate(gameObject, Vector3.zero, 0.5f);
            LeanTween.move(rectTransform, original_Pos, 0.5f);

            //Reset text values
            card_Controller.ResetChoiceText();
        }

        // direction is only set after passing 60, so a shorter drag invokes neither choice.
        if (direction == "Moving Right")
        {
            right_Choice_Area.choice.Invoke();
        }
        else if (direction == "Moving Left")
        {
            left_Choice_Area.choice.Invoke();
        }
        //Reset direction
        direction = null;

        //Hide choices
        left_Choice_Area.HideChoice();
        right_Choice_Area.HideChoice();

    }

    /// <summary>
    /// The demo lasts 4.5 s: 0.5 s tilting right, 2 s showing the right choice, 2 s showing the
    /// left, then the card resets and becomes draggable.
    /// </summary>
    IEnumerator ShowOff()
    {
        //Move to the right and reveal choice text
        LeanTween.rotateZ(gameObject, -15, 0.5f);
        yield return new WaitForSeconds(0.5f);
        right_Choice_Area.CardChoice_Show();
        left_Choice_Area.HideChoice();
        //Wait 2 secs
        yield return new WaitForSeconds(2f);
        //Move to the left and reveal choice text
        LeanTween.rotateZ(gameObject, 15, 0.5f).setOnComplete(EndTweening);
        // The tilt from -15 to 15 still takes 0.5 s, covering twice the angle of the first tilt.
        left_Choice_Area.CardChoice_Show();
        right_Choice_Area.HideChoice();
        //Wait 2 secs
        yield return new WaitForSeconds(2f);
        //Reset card position, text and make it interactable
        left_Choice_Area.HideChoice();
        LeanTween.rotate(gameObject, Vector3.zero, 0.5f);
        LeanTween.move(rectTransform, original_Pos, 0.5f);
        //Reset text
        card_Controller.ResetChoiceText();
        // Only from here can the card receive the pointer and be dragged.
        GetComponent<UnityEngine.UI.Image>().raycastTarget = true;
    }
}
