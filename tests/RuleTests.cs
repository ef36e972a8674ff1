/*
 * Checks the rules the job tests pass over: the swipe threshold, how results rank tied scores, and
 * why-why pieces placed out of order or taken back out.
 */
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;
using Object = UnityEngine.Object;

public class RuleTests : GameTest
{
    [Fact]
    public void A_card_chooses_a_side_only_past_60_px_one_way_within_one_drag()
    {
        ToStory();
        // Swipes of exactly 60 and of 50 px must choose no side.
        Pointer.Swipe(60);
        Pointer.Swipe(50);
        DragDrop card = Object.FindObjectsOfType<DragDrop>().Last();
        PointerEventData data = new PointerEventData();
        card.OnBeginDrag(data);
        // A hand-made drag that reaches 40 and then comes back to 15 must also leave the card on
        // Start with every stat at 0.
        foreach (float x in new[] { 40f, 15f })
        {
            data.position = new Vector2(x, 0);
            card.OnDrag(data);
        }
        card.OnEndDrag(data);
        Host.Run(2);
        Assert.Equal("Start", LevelMaster.Instance.CurrentCard);
        Assert.All(Player.Stats.Values, score => Assert.Equal(0, score));
    }

    [Fact]
    public void Results_rank_scores_as_a_share_of_each_maximum_and_keep_the_first_key_on_a_tie()
    {
        // Realistic and Investigative tie at 9, and Shaper and Implementer tie at 4. Realistic is
        // shown at 100%, and the team role is Implementer, with its color from Profile_Data.
        Profile profile = new Profile("Ana", "Portugal", "20", "Female");
        profile.Stats["Realistic"] = 9;
        profile.Stats["Investigative"] = 9;
        profile.Stats["Shaper"] = 4;
        profile.Stats["Implementer"] = 4;
        Results.Instance.SetStats(profile);
        Assert.Equal(("Realistic", "100%"), (Find<TMP_Text>("Interest_Name").text, Find<TMP_Text>("Interest_Percent").text));
        Assert.Equal("Implementer", Find<TMP_Text>("Team_Role_Name").text);
        Assert.Equal((Color)Profile_Data.result_Color["Implementer"], Find<UnityEngine.UI.Image>("Team_Role_Image").color);
    }

    [Fact]
    public void A_child_piece_placed_before_the_parent_answer_counts_once_the_parent_is_right()
    {
        OpenTool("WhyWhy");
        // Children placed before Cause do not count as correct until Cause is in Why1. Then both
        // become correct and Ready shows.
        Do("drag ReasonA Why2", "drag ReasonB Why3");
        Assert.False(Find<WhyWhy_DragNDrop>("ReasonA").correctPosition);
        Do("drag Cause Why1");
        Assert.True(Find<WhyWhy_DragNDrop>("ReasonA").correctPosition && Find<WhyWhy_DragNDrop>("ReasonB").correctPosition);
        Assert.True(Shows("Ready"));
    }

    [Fact]
    public void A_piece_taken_out_of_a_slot_of_a_reopened_why_why_tree_frees_it_and_goes_back_to_its_start()
    {
        OpenTool("WhyWhy");
        // The tree is reopened first. Dropping Weather back on Problem frees Why1 and returns the
        // piece to its start anchoredPosition, and the tree can still be solved afterwards.
        Do("click Exit tool", "click Tools", "click WhyWhy");
        WhyWhy_DragNDrop weather = Find<WhyWhy_DragNDrop>("Weather");
        Vector2 start = weather.rectTransform.anchoredPosition;
        Do("drag Weather Why1", "drag Weather Problem");
        Assert.False(Find<WhyWhy_Slot>("Why1").Used_Slot);
        Assert.Equal(start, weather.rectTransform.anchoredPosition);
        Do("drag Weather Why2", "drag Weather Problem");
        Assert.Equal(start, weather.rectTransform.anchoredPosition);
        SolveWhyWhy();
        Assert.True(Shows("Ready"));
    }
}
