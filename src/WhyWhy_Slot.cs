using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using TMPro;

/// <summary>
/// Drop target holding at most one piece; correct when the piece's text is in correct_Answers.
/// </summary>
public class WhyWhy_Slot : MonoBehaviour, IDropHandler
{
    private TMP_Text tmp_Text;

    //Correct answers
    public List<string> correct_Answers = new List<string>();

    //Used slot
    public bool Used_Slot = false;

    //Drag n drop script of slot
    public WhyWhy_DragNDrop whyWhy_DragNDrop;

    //Correct parent
    public bool Correct = false;

    //The current correct parent
    protected WhyWhy_Tree_Controller controller;

    [SerializeField] protected string textContained;
    public string TextContained { get => textContained; set => textContained = value; }

    /// <summary>
    /// Places a piece assigned in the inspector and checks it at start; a correct match needs a
    /// WhyWhy_Tree_Controller among the parents.
    /// </summary>
    virtual public void Start()
    {
        //Getting the current controller in the  parents
        controller = GetComponentInParent<WhyWhy_Tree_Controller>();

        //If a DnD object is in this slot
        if (whyWhy_DragNDrop != null)
        {
            //Set position and text
            whyWhy_DragNDrop.transform.position = transform.position;
            textContained = whyWhy_DragNDrop.text_Contained;

            Used_Slot = true;

            //Check if the slot is correct
            if (correct_Answers.Contains(whyWhy_DragNDrop.text_Contained))
            {
                Correct = true;
                whyWhy_DragNDrop.SetToCorrect();
                controller.CheckIfDone();
            }
        }
    }


    /// <summary>
    /// An occupied slot refuses the drop and sends the piece back to its Startposition.
    /// </summary>
    virtual public void OnDrop(PointerEventData eventData)
    {
        //A locked piece is never selected, so its drag drops nothing
        if (WhyWhy_DragNDrop.Selected == null) return;
        //If nothing was in the slot before
        if (!Used_Slot)
        {
            //Set position and text
            WhyWhy_DragNDrop.Selected.gameObject.transform.position = transform.position;
            whyWhy_DragNDrop = WhyWhy_DragNDrop.Selected;
            // The piece's start while it sits here; taken out, it gets its first start back.
            whyWhy_DragNDrop.Startposition = GetComponent<RectTransform>().anchoredPosition;
            textContained = whyWhy_DragNDrop.text_Contained;
            Used_Slot = true;

            //Check if correct
            if (correct_Answers.Contains(whyWhy_DragNDrop.text_Contained))
            {
                Correct = true;
                whyWhy_DragNDrop.SetToCorrect();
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

    //When another slot sets this to incorrect
    public void CheckIfCorrect()
    {
        //Check if answer can be found in the correct answers list
        if (correct_Answers.Contains(textContained))
        {
            Correct = true;
            AudioController.PlaySound("Coin");
            if (whyWhy_DragNDrop != null)
            {
                whyWhy_DragNDrop.SetToCorrect();
            }
        }
        //Otherwise set correct to false
        else
        {
            // A slot can lose correctness when a parent slot clears or replaces its answer list.
            Correct = false;
            if (whyWhy_DragNDrop != null)
            {
                // Clearing correctPosition lets the piece be dragged out again.
                whyWhy_DragNDrop.correctPosition = false;
            }
        }

    }

    virtual public void Remove_DnD()
    {
        whyWhy_DragNDrop = null;
        // With null text, CheckIfCorrect finds no match, so an empty slot never counts as correct.
        TextContained = null;
        Used_Slot = false;
        Correct = false;

    }


}
