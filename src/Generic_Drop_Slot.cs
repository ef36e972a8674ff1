/*
 * Holds at most one piece and checks its Text_Contained against correctAnswers. A correct piece is
 * marked with SetToCorrect before the master's CheckIfCorrect runs, so the master already sees it
 * as correct. An occupied slot rejects a drop by sending the selected piece back. Release_Child
 * empties the slot when the master frees it.
 */
using System.Collections.Generic;
using UnityEngine;

public class Generic_Drop_Slot : MonoBehaviour
{

    [SerializeField] List<string> correctAnswers = new List<string>();
    [SerializeField]
    private Generic_DragNDrop occuping_DragNDrop;

    public Generic_DragNDrop Occuping_DragNDrop
    {
        get
        {
            return occuping_DragNDrop;
        }
    }
    public bool Occupied;

    private DragAndDop_Master master;

    private void Awake()
    {
        master = GetComponentInParent<DragAndDop_Master>();
    }

    private void Start()
    {
        // A piece set in the inspector is placed here at start, and its Startposition becomes this
        // slot's position, so resets return it here.
        if (occuping_DragNDrop != null)
        {
            Occupied = true;
            occuping_DragNDrop.transform.SetParent(transform);
            occuping_DragNDrop.rectTransform.anchoredPosition = Vector2.zero;
            occuping_DragNDrop.Startposition = GetComponent<RectTransform>().anchoredPosition;
            CheckIfCorrect();
        }
    }

    public bool IsCorrect()
    {
        // Exact, case-sensitive match against the list.
        if (correctAnswers.Contains(occuping_DragNDrop.Text_Contained))
        {
            return true;
        }
        return false;
    }

    public virtual void Drop()
    {
        if (!Occupied)
        {
            occuping_DragNDrop = Generic_DragNDrop.Selected;
            occuping_DragNDrop.transform.SetParent(transform);
            occuping_DragNDrop.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
            CheckIfCorrect();
            Occupied = true;
        }
        else
        {
            Debug.Log("occupied");
            Generic_DragNDrop.Selected.ResetDnD();
        }
    }

    public void CheckIfCorrect()
    {
        if (IsCorrect())
        {
            occuping_DragNDrop.SetToCorrect();
            master.CheckIfCorrect();
        }
    }

    public void Release_Child()
    {
        occuping_DragNDrop = null;
        Occupied = false;
    }
}
