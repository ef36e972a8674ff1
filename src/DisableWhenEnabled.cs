/*
 * Each time this object is enabled, it deactivates every object in goToDisable.
 */
using UnityEngine;

public class DisableWhenEnabled : MonoBehaviour
{
    public GameObject[] goToDisable;


    void OnEnable()
    {
        for(int i = 0; i < goToDisable.Length; i++)
        {
            goToDisable[i].SetActive(false);
        }
    }
}
