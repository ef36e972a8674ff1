/*
 * Each time it is enabled, makes its Button interactable only when Save_System.LoadGame returns a
 * save.
 */
using UnityEngine;
using UnityEngine.UI;

public class Load_Button : MonoBehaviour
{
    private void OnEnable()
    {
        Button button = GetComponent<Button>();
        if (Save_System.LoadGame() == null)
            button.interactable = false;
        else
            button.interactable = true;
    }
}
