using UnityEngine;

/// <summary>
/// Sits at the root of each tool prefab and adds the tool's badge when its puzzle is solved in the
/// main game.
/// </summary>
public class Tool_Controller : MonoBehaviour
{
    /// <summary>
    /// Set by Level_Tools when a level opens the tool.
    /// </summary>
    public bool MainGame;

    /// <summary>
    /// The name of the tool's button in Level_Tools and of its image in the achievements panel.
    /// </summary>
    [SerializeField] private string tool_Name;

    private void Awake()
    {
        // Drag-and-drop tools report solving through their master; the why-why tree's ready button
        // calls AddBadge instead.
        DragAndDop_Master master = GetComponentInChildren<DragAndDop_Master>(true);
        if (master != null)
        {
            master.Correct_Delegate += AddBadge;
        }
    }

    public void AddBadge()
    {
        if (MainGame)
        {
            Player_Profile.AddBadge(tool_Name);
        }
    }
}
