/*
 * Pauses a level by swapping which object is active: OpenMenu hides currentLevelMaster and shows
 * this panel, ReturnToGame reverses that, and OpenMainMenu destroys the level instead.
 * currentLevelMaster is set by LevelMaster.Initialize, which must run before these calls.
 */
using UnityEngine;

public class Pause_Panel : MonoBehaviour
{
    public GameObject MainMenu_Panel;
    public static Pause_Panel Instance;
    public LevelMaster currentLevelMaster;
    private void Awake()
    {
        Instance = this;
        gameObject.SetActive(false);
    }

    public void OpenMenu()
    {
        currentLevelMaster.gameObject.SetActive(false);
        gameObject.SetActive(true);
    }

    public void OpenMainMenu()
    {
        Destroy(currentLevelMaster.gameObject);
        MainMenu_Panel.SetActive(true);
        gameObject.SetActive(false);
    }

    public void ReturnToGame()
    {
        currentLevelMaster.gameObject.SetActive(true);
        gameObject.SetActive(false);
    }

}
