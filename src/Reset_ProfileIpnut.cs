/*
 * Each time it is enabled, empties every active child input field and sets every active child
 * dropdown back to its first option.
 */
using UnityEngine;
using TMPro;

public class Reset_ProfileIpnut : MonoBehaviour
{
    private void OnEnable()
    {
        foreach(TMP_InputField inputField in GetComponentsInChildren<TMP_InputField>())
        {
            inputField.text = "";
        }

        foreach (TMP_Dropdown dropdown in GetComponentsInChildren<TMP_Dropdown>())
        {
            dropdown.value = 0;
        }
    }
}
