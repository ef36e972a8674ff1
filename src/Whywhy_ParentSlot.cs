using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Slot whose correct piece decides the answer lists of its childSlots.
/// </summary>
public class Whywhy_ParentSlot : WhyWhy_Slot
{
    [SerializeField] private WhyWhy_Slot[] childSlots;

    public override void Start()
    {
        base.Start();
    }



    /// <summary>
    /// On a correct drop, child_Correct_answers[i] replaces childSlots[i]'s list by index, so a
    /// non-empty child_Correct_answers needs at least childSlots.Length entries. Each list is
    /// cleared first so an earlier piece's answers don't linger.
    /// </summary>
    public override void OnDrop(PointerEventData eventData)
    {
        //A locked piece is never selected, so its drag drops nothing
        if (WhyWhy_DragNDrop.Selected == null) return;
        //If nothing was in the slot before
        if (!Used_Slot)
        {
            //Set position and text
            WhyWhy_DragNDrop.Selected.rectTransform.anchoredPosition = GetComponent<RectTransform>().anchoredPosition;
            whyWhy_DragNDrop = WhyWhy_DragNDrop.Selected;
            whyWhy_DragNDrop.Startposition = GetComponent<RectTransform>().anchoredPosition;
            textContained = whyWhy_DragNDrop.text_Contained;
            Used_Slot = true;

            //Check if correct
            if (correct_Answers.Contains(whyWhy_DragNDrop.text_Contained))
            {
                //Setting the possible answers in the child branch Dnds if anything is there
                if (whyWhy_DragNDrop.child_Correct_answers.Count > 0)
                {
                    //Iterating through the lists of poss answers and saving it in the children with the current index
                    for (int i = 0; i < childSlots.Length; i++)
                    {
                        //Clearing the correct answers to make sure there are no old answers in there
                        childSlots[i].correct_Answers.Clear();

                        //Iterating through the list 
                        for (int j = 0; j < whyWhy_DragNDrop.child_Correct_answers[i].correctAnswers.Count; j++)
                        {
                            //Adding it to the childslots list
                            childSlots[i].correct_Answers.Add(whyWhy_DragNDrop.child_Correct_answers[i].correctAnswers[j]);
                        }
                    }

                }

                Correct = true;
                whyWhy_DragNDrop.SetToCorrect();
                // CheckIfDone re-checks the child slots against the lists just written.
                controller.CheckIfDone();
            }


            //Reset selected 
            WhyWhy_DragNDrop.Selected = null;
        }
        //Otherwise reset selected
        else
        {
            WhyWhy_DragNDrop.Selected.ResetDnD();
        }
    }

    /// <summary>
    /// Clearing the child lists makes their pieces incorrect; CheckIfDone runs here because the
    /// base Remove_DnD doesn't re-check.
    /// </summary>
    public override void Remove_DnD()
    {

        base.Remove_DnD();
        for (int i = 0; i < childSlots.Length; i++)
        {
            childSlots[i].correct_Answers.Clear();
        }
        controller.CheckIfDone();
    }

}
