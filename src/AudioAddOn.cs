/*
 * On Start, gives every child Button, inactive ones included, a listener that plays the "Click"
 * sound through AudioController.
 */
using UnityEngine;
using UnityEngine.UI;

public class AudioAddOn : MonoBehaviour 
{
    void Start()
    {
        foreach (Button button in GetComponentsInChildren<Button>(true))
        {
            button.onClick.AddListener(() =>
            {
                AudioController.PlaySound("Click");
            }
            );
        }
    }
}
