/*
 * Coordinates a drag-and-drop puzzle of Generic_DragNDrop pieces and Generic_Drop_Slot slots. A
 * slot calls CheckIfCorrect after a correct piece lands. Once every piece reports correctPosition,
 * Correct_Delegate fires, the continue button appears and, if set, the end panel fades in with a
 * sound. RemoveFromSlot frees whichever slot holds a piece when it is picked up again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class DragAndDop_Master : MonoBehaviour
{




    [SerializeField]
    protected Generic_DragNDrop[] dragNDrops;

    protected bool correct;

    [SerializeField]
    protected GameObject endPanel;
    [SerializeField]
    protected Button continueButton;


    public bool Correct
    {
        get
        {
            return correct;
        }
    }

    private Generic_Drop_Slot[] slots;
    protected virtual void Awake()
    {
        if(dragNDrops == null)
        {
            dragNDrops = GetComponentsInChildren<Generic_DragNDrop>();
        }

        // Includes inactive slots, so a piece in a hidden slot can still be released.
        slots = GetComponentsInChildren<Generic_Drop_Slot>(true);
    }
    
    public virtual void CheckIfCorrect()
    {
        correct = true;

        // With no pieces the loop never runs, and the puzzle counts as solved.
        for (int i = 0; i < dragNDrops.Length; i++)
        {
            if (dragNDrops[i].correctPosition == false)
            {
                correct = false;
                break;
            }
        }

        if (correct == true)
        {
            if (Correct_Delegate != null)
            {
                Correct_Delegate();
            }
            continueButton.gameObject.SetActive(true);

            if (endPanel != null)
            {
                FadePanel(endPanel, 0.5f, 1f);
                AudioController.PlaySound("Congratulations");
            }
        }
    }

    public void FadePanel(GameObject panel, float duration, float alphaValue)
    {
        panel.SetActive(true);
        StartCoroutine(Fade(panel, duration, alphaValue));
    }

    IEnumerator Fade(GameObject panel, float duration, float alphaValue)
    {
        CanvasGroup canvasGroup = panel.GetComponent<CanvasGroup>();
        while (canvasGroup.alpha != alphaValue)
        {
            // MoveTowards lands exactly on the target, so the loop ends; a full 0-to-1 fade takes
            // duration seconds, for example 0.5 s.
            canvasGroup.alpha = Mathf.MoveTowards(canvasGroup.alpha, alphaValue, Time.deltaTime / duration);
            yield return null;
        }
    }

    public void RemoveFromSlot(Generic_DragNDrop DnD)
    {
        for(int i = 0; i < slots.Length; i++)
        {
            if(slots[i].Occuping_DragNDrop == DnD)
            {
                slots[i].Release_Child();
                break;
            }
        }
    }

    public delegate void Correct_D();
    /// <summary>
    /// Optional callback run when all pieces are correct; null means none is called.
    /// </summary>
    public Correct_D Correct_Delegate;
}
