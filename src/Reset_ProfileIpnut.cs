using UnityEngine;
using TMPro;

/// <summary>
/// Blanks every text field and sets every dropdown to its first option each time the form opens.
/// </summary>
public class Reset_ProfileIpnut : MonoBehaviour
{
    private void OnEnable()
    {
        foreach(TMP_InputField tMP in GetComponentsInChildren<TMP_InputField>())
        {
            tMP.text = "";
        }

        foreach (TMP_Dropdown tMP in GetComponentsInChildren<TMP_Dropdown>())
        {
            tMP.value = 0;
        }
    }
}
