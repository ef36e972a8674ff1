using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class WhyWhy_Tree_Controller : MonoBehaviour
{
    public static WhyWhy_Tree_Controller Instance;
    public WhyWhy_Slot[] slots;
    public GameObject readyButton;
   
    [SerializeField] private GameObject treePrefab;
    [SerializeField] private GameObject endPanel;

    /// <summary>
    /// GetComponentsInChildren skips inactive objects, so slots inactive at Awake are never checked
    /// or cleared.
    /// </summary>
    private void Awake()
    {
        //Instance
        // The newest tree takes the place: a tool reopened in the same frame replaces one whose Destroy
        // is still pending. Pieces always call RemoveFromSlot on it.
        Instance = this;
        //Getting all slots
        slots = GetComponentsInChildren<WhyWhy_Slot>();
    }
    public void CheckIfDone()
    {
        //Checking if every slot is correct, otherwise set it to wrong
        foreach (WhyWhy_Slot ws in slots)
        {
            ws.CheckIfCorrect();
        }

        // Counts pieces, not slots: done once every piece under this controller is locked correct,
        // and true at once if there are none.
        bool allPiecesCorrect = true;

        //Check if all DnDs are in their correct position
        foreach (WhyWhy_DragNDrop dnd in GetComponentsInChildren<WhyWhy_DragNDrop>())
        {
            if (dnd.correctPosition == false)
            {
                allPiecesCorrect = false;
            }
        }

        if (allPiecesCorrect == true)
        {
            //Play sound, enable the ready button and fade in the end panel
            AudioController.PlaySound("Congratulations");
            readyButton.SetActive(true);
            FadePanel(endPanel, 0.5f, 1);
        }

    }

    public void FadePanel(GameObject panel, float duration, float alphaValue)
    {
        //Calculating fading
        panel.SetActive(true);
        StartCoroutine(Fade(panel, duration, alphaValue));
    }
    private IEnumerator Fade(GameObject panel, float duration, float alphaValue)
    {
        //Get canvasgroup
        CanvasGroup canvasGroup = panel.GetComponent<CanvasGroup>();

        //Fade
        while (canvasGroup.alpha != alphaValue)
        {
            // A step of deltaTime/duration crosses 0..1 in duration seconds; at 0.5 s and 60 fps
            // each frame moves about 0.033. MoveTowards lands exactly on the target, so the loop
            // ends.
            canvasGroup.alpha = Mathf.MoveTowards(canvasGroup.alpha, alphaValue, Time.deltaTime / duration);
            yield return null;
        }
    }

    public void RemoveFromSlot(WhyWhy_DragNDrop DnD)
    {
        //Check every slot 
        for (int i = 0; i < slots.Length; i++)
        {
            //If the current DnD is within the right slot
            if (slots[i].whyWhy_DragNDrop == DnD)
            {
                //Remove the DnD from the slot
                slots[i].Remove_DnD();
                // A piece sits in at most one slot, so the search stops at the first match.
                return;
            }
        }
    }
}
