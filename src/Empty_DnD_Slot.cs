using UnityEngine;

/// <summary>
/// Has no behaviour.
/// </summary>
public class Empty_DnD_Slot : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
