using UnityEngine;
using UnityEngine.UI;

public class Achievement_Controller : MonoBehaviour
{
    private void OnEnable()
    {
        // Without the true flag only active images are found, so the hidden "Badge" children are
        // skipped and only achievement slots are checked.
        Image[] images = gameObject.GetComponentsInChildren<Image>();
        Profile playerProfile = Player_Profile.GetProfile();
        foreach (Image image in images)
        {
            string achievement = image.gameObject.name;
            
            if (playerProfile.Badges.Contains(achievement))
            {
                // The true flag is needed here because each Badge starts inactive.
                Image[] childarray = image.GetComponentsInChildren<Image>(true);
                foreach (Image child in childarray)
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
