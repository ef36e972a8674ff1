using UnityEngine;
using UnityEngine.UI;

public class AudioAddOn : MonoBehaviour 
{
    void Start()
    {
        // Passing true also wires buttons that are inactive at Start, such as those on closed
        // panels.
        Button[] buttons = GetComponentsInChildren<Button>(true);

        foreach (Button button in buttons)
        {
            button.onClick.AddListener(() =>
            {
                AudioController.PlaySound("Click");
            }
            );
        }
    }
}
