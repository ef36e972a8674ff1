/*
 * On each enable, turns on the "Badge" child of every active child Image whose object name appears
 * in the player profile's badges.
 */
using UnityEngine;
using UnityEngine.UI;

public class Achievement_Controller : MonoBehaviour
{
    private void OnEnable()
    {
        Profile playerProfile = Player_Profile.GetProfile();
        foreach (Image image in gameObject.GetComponentsInChildren<Image>())
        {
            string achievement = image.gameObject.name;
            
            if (playerProfile.Badges.Contains(achievement))
            {
                // Passing true includes inactive children, so a hidden badge is found; this code
                // only switches badges on, never off.
                foreach (Image child in image.GetComponentsInChildren<Image>(true))
                {
                    if (child.gameObject.name == "Badge")
                    {
                        child.gameObject.SetActive(true);
                    }
                }
            }
        }
    }  

    public void OpenClose()
    {
        gameObject.SetActive(true);
    }
}
