/*
 * On the first pointer press, selects option 0 and removes the dropdown's last option, so a
 * trailing placeholder disappears once the list is opened; used limits this to a single time.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using TMPro;

public class Dropdown_IsOpen : MonoBehaviour, IPointerDownHandler
{
    TMP_Dropdown dropdown;

    bool used;
    // Start is called before the first frame update
    void Start()
    {
        dropdown = GetComponent<TMP_Dropdown>();
    }

   

    public void OnPointerDown(PointerEventData eventData)
    {
        if (!used)
        {
            dropdown.value = 0;
            dropdown.options.RemoveAt(dropdown.options.Count - 1);
            used = true;
        }
    }
}
