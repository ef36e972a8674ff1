using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Results panel: shows the player's top interest type here and top team role on Team_Role_Panel,
/// with their Profile_Data texts, image and colour.
/// </summary>
public class Results : MonoBehaviour
{
    public static Results Instance;

    /// <summary>
    /// The texts and image one result is shown in.
    /// </summary>
    [System.Serializable]
    public class Result_View
    {
        public TMP_Text name_Text;
        public TMP_Text percent_Text;
        public TMP_Text personality_Text;
        public TMP_Text interests_Text;
        public TMP_Text work_Text;
        public TMP_Text startUp_Text;
        public Image result_Image;
    }

    [SerializeField] private Result_View interest_View;
    [SerializeField] private Result_View teamRole_View;

    private void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// The first six keys of Profile.Stats are the interest types, the other nine the team roles.
    /// </summary>
    public void SetStats(Profile profile)
    {
        List<string> keys = new List<string>(profile.Stats.Keys);
        ShowResult(interest_View, profile, keys.GetRange(0, 6));
        ShowResult(teamRole_View, profile, keys.GetRange(6, keys.Count - 6));
    }

    private void ShowResult(Result_View view, Profile profile, List<string> keys)
    {
        // Scores are compared as a share of each stat's maximum; on a tie the first key stays.
        string top = keys[0];
        foreach (string key in keys)
        {
            if (Share(profile, key) > Share(profile, top))
                top = key;
        }

        view.name_Text.text = top.Replace('_', ' ');
        view.percent_Text.text = Mathf.RoundToInt(Share(profile, top) * 100) + "%";
        view.personality_Text.text = Profile_Data.result_Personality[top];
        view.interests_Text.text = Profile_Data.result_Interests[top];
        view.work_Text.text = Profile_Data.result_Work[top];
        view.startUp_Text.text = Profile_Data.result_StartUp[top];
        view.result_Image.sprite = Profile_Data.result_Image[top];
        view.result_Image.color = Profile_Data.result_Color[top];
    }

    private float Share(Profile profile, string stat)
    {
        return (float)profile.Stats[stat] / Profile_Data.totals[stat];
    }
}
