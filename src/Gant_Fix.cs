/*
 * When this object is disabled, checks that every child Generic_DragNDrop is in its correct
 * position and, if so, shows imageCover. Awake replaces any inspector list with the children it
 * finds; with none, the cover is shown.
 */
using UnityEngine;

public class Gant_Fix : MonoBehaviour
{
    [SerializeField]
    private Generic_DragNDrop[] DnD;

    [SerializeField]
    private GameObject imageCover;

    private void Awake()
    {
        DnD = GetComponentsInChildren<Generic_DragNDrop>();
    }

    private void OnDisable()
    {
        bool correct = true;
        for(int i = 0; i < DnD.Length; i++)
        {
            Debug.Log(DnD[i].correctPosition);

            if (!DnD[i].correctPosition)
            {
                correct = false;
                break;
            }
        }

        if (correct)
            imageCover.SetActive(true);
    }
}
