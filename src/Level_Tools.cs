/*
 * Drives the in-level tools menu. On enable it unlocks buttons for owned tools and swaps earned
 * ones for a badge. SetTool_Name replaces any open tool with a planet-specific prefab.
 * ReturnToTools reads LevelMaster.Instance to decide whether closing a tool shows the end-game
 * pop-up, ends the level, or returns to the story with a warning. Button object names must equal
 * the tool and badge strings in the profile.
 */
using UnityEngine;
using UnityEngine.UI;

public class Level_Tools : MonoBehaviour
{
    [SerializeField] private GameObject tool_Panel;
    private GameObject activeTool;

    private void OnEnable()
    {
        foreach (Button button in GetComponentsInChildren<Button>())
        {
            // Only ever turns buttons on; a button for a tool not owned keeps its scene setting.
            if (Player_Profile.GetProfile().Tools.Contains(button.gameObject.name))
                button.interactable = true;
            // Checked after tools, so an earned badge wins: the button is hidden and disabled, and
            // its child named Badge is shown.
            if (Player_Profile.GetProfile().Badges.Contains(button.gameObject.name))
            {
                foreach (Image image in button.GetComponentsInChildren<Image>(true))
                {
                    if (image.gameObject.name == "Badge")
                    {
                        image.gameObject.SetActive(true);
                        button.GetComponent<Image>().enabled = false;
                        button.interactable = false;
                    }
                }
            }
        }
    }

    public void SetTool_Name(string name)
    {
        //first, delete ative tool
        if (tool_Panel.GetComponentInChildren<Tool_Controller>(true)!=null)
            Destroy(tool_Panel.GetComponentInChildren<Tool_Controller>(true).gameObject);

        string planet = Player_Profile.GetPlanet();
        // The Resources path is Tools/ plus the tool name and planet, e.g. name A and planet B
        // load Tools/AB; a missing prefab makes Instantiate throw.
        string toolName = name + planet;
        // instantiate tool
        GameObject _tool = Instantiate(Resources.Load<GameObject>("Tools/" + toolName), tool_Panel.transform);

        //settings mess
        gameObject.SetActive(false);// close panel
        tool_Panel.SetActive(true);
        _tool.transform.SetAsLastSibling();
        _tool.SetActive(true);
        _tool.transform.localScale = Vector3.one;

        // The last Button in the tool's hierarchy order is treated as its exit button, and its
        // listeners are replaced with ReturnToTools.
        int btn_Index = _tool.GetComponentsInChildren<Button>(true).Length - 1;
        _tool.GetComponentInChildren<Tool_Controller>(true).MainGame = true;
        activeTool = _tool;

        Button btn = _tool.GetComponentsInChildren<Button>(true)[btn_Index];
        btn.onClick.RemoveAllListeners();
        btn.onClick.AddListener(ReturnToTools);


    }

    public void ReturnToTools()
    {
        tool_Panel.SetActive(false);

        if (LevelMaster.Instance.levelEnded && LevelMaster.Instance.LastLevel) {
            Debug.Log("Here");
            foreach (Transform tr in LevelMaster.Instance.gameObject.GetComponentsInChildren<Transform>(true))
            {
                if(tr.name== "EndGame_PopUp")
                {
                    tr.gameObject.SetActive(true);
                } 
            }
        }
        else if (LevelMaster.Instance.levelEnded && !LevelMaster.Instance.LastLevel)
        {
            LevelMaster.Instance.EndLevel();
        }
        else
        {
            Warning_Control.Instance.ShowWarning();
            LevelMaster.Instance.ToStoryButton.interactable = false;
            LevelMaster.Instance.ToToolsButton.interactable = true;
            Warning_Control.Instance.progressBar.gameObject.SetActive(true);
            gameObject.SetActive(false);
        }
    }

    public void DestroyGameObject()
    {
        Destroy(tool_Panel.GetComponentInChildren<Tool_Controller>().gameObject);
    }

    public void ReturnToStory()
    {
        Tool_Warning();
    }

    private void OnDisable()
    {
    }

    // warning stuff
    private void Tool_Warning()
    {
        // E.g. 3 tools and 2 badges shows the warning; equal counts hide it.
        if (Player_Profile.GetProfile().Badges.Count < Player_Profile.GetProfile().Tools.Count)
        {
            Warning_Control.Instance.ShowWarning();
        }
        else
        {
            Warning_Control.Instance.HideWarning();
        }
    }
}
