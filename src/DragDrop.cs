/*
 * Turns horizontal drags on the card into a left or right choice. Movement is summed per
 * direction. Once more than 60 units build up in one direction, the card tilts and that side's
 * Card_Choice_Area is shown. On release, the matching area's choice delegate is invoked;
 * Card_Controller subscribes to it. Drags are ignored while CanDrag is false, and movement stops
 * counting once a choice is taken.
 */
using UnityEngine;
using UnityEngine.EventSystems;


public class DragDrop : MonoBehaviour, IBeginDragHandler, IEndDragHandler, IDragHandler
{

    private CanvasGroup canvasGroup;
    /// <summary>
    /// Set only after the 60-unit threshold in OnDrag; OnEndDrag fires a choice only for these two
    /// values.
    /// </summary>
    public string direction;

    private Card_Controller card_Controller;

    Vector3 current_Position;

    private Vector2 original_Pos;

    private RectTransform rectTransform;

    [SerializeField]
    private Card_Choice_Area left_Choice_Area;
    [SerializeField]
    private Card_Choice_Area right_Choice_Area;

    /// <summary>
    /// Units moved in the current direction since it last changed.
    /// </summary>
    [SerializeField]
    private float dragging_distance;

    private void Awake()
    {
        canvasGroup = GetComponent<CanvasGroup>();
        card_Controller = GetComponentInParent<Card_Controller>();
        rectTransform = GetComponent<RectTransform>();
        original_Pos = rectTransform.anchoredPosition;
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        if (card_Controller.CanDrag)
        {
            // Lets pointer events pass through the card to whatever lies beneath it while it is
            // dragged.
            canvasGroup.blocksRaycasts = false;
            card_Controller.card_Dragging = true;
            last_Position = eventData.position;
            // A new drag clears the distance left by a short one.
            reset = null;
        }


    }
    Vector2 last_Position;

    /// <summary>
    /// True while a tilt tween is running.
    /// </summary>
    bool tweening = false;

    string reset;

    public void OnDrag(PointerEventData eventData)
    {


        if (!card_Controller.ChoiceTaken && card_Controller.CanDrag)
        {

            current_Position = eventData.position;

            if (current_Position.x > last_Position.x)
            {

                // On a direction change, the distance and tween flag are cleared once; reset holds the
                // direction cleared for, so this does not repeat each frame of the same direction.
                if ((direction != "Moving Right") && !card_Controller.ChoiceTaken && reset != "Moving Right")
                {
                    dragging_distance = 0;
                    tweening = false;
                    direction = null;
                    reset = "Moving Right";
                }


                // Example: frames moving right by 25, 25 and 15 units sum to 25, 50 and 65, so the
                // choice is armed on the third frame.
                dragging_distance = dragging_distance + Mathf.Abs(current_Position.x - last_Position.x);



                if (dragging_distance > 60)
                {
                    reset = null;
                    direction = "Moving Right";
                    // tweening keeps the tilt from restarting every frame; EndTweening clears it
                    // when the 0.5 s tilt ends.
                    if (!tweening)
                    {
                        tweening = true;
                        LeanTween.rotateZ(gameObject, -15, 0.5f).setOnComplete(EndTweening);
                    }
                    right_Choice_Area.CardChoice();
                    left_Choice_Area.HideChoice();
                }


            }
            else if (current_Position.x < last_Position.x)
            {
                if ((direction != "Moving Left") && !card_Controller.ChoiceTaken && reset != "Moving Left")
                {
                    dragging_distance = 0;
                    tweening = false;
                    direction = null;
                    reset = "Moving Left";
                }

                dragging_distance = dragging_distance + Mathf.Abs(current_Position.x - last_Position.x);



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
        // Updated on every drag event, even ignored ones, so each comparison uses only the
        // movement since the previous event.
        last_Position = eventData.position;







    }

    private void EndTweening()
    {
        tweening = false;
    }



    public void OnEndDrag(PointerEventData eventData)
    {
        if (card_Controller.CanDrag)
        {
            canvasGroup.blocksRaycasts = true;
            card_Controller.card_Dragging = false;




            // On an ordinary swipe ChoiceTaken is still false here, because the hide handler that
            // sets it is invoked below.
            if (!card_Controller.ChoiceTaken)
            {
                LeanTween.rotate(gameObject, Vector3.zero, 0.5f);
                LeanTween.move(rectTransform, original_Pos, 0.5f);
                card_Controller.ResetChoiceText();
            }

            if (direction == "Moving Right")
            {
                right_Choice_Area.choice();
            }

            if (direction == "Moving Left")
            {
                left_Choice_Area.choice();
            }


            // Cleared so the next drag must cross the threshold again before a release counts as a
            // choice.
            direction = null;

            left_Choice_Area.HideChoice();
            right_Choice_Area.HideChoice();
        }
    }
}
