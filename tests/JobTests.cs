/*
 * Plays the game's main jobs the way a player would, starting each test from the fresh scene and
 * empty data folder that GameTest sets up. Each test checks what the scene shows, what the profile
 * and saves hold, and which sounds played. Most steps go through Do, so every command gets two
 * seconds of game time before the next check. A few tests call game methods directly to reach
 * cases the commands cannot. Static state such as Player_Profile, LevelMaster.Instance and
 * PlayerPrefs carries over from step to step within a test, so the order of commands matters: each
 * one acts on the screen the earlier ones left.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

public class JobTests : GameTest
{
    [Fact]
    public void Start_fades_the_splash_once_loads_the_clips_initialises_the_saves_and_disables_Load_game()
    {
        // The base constructor has already loaded the scene and run two seconds, so these checks
        // see what Start leaves on an empty data folder: Save_Index exists and is 0, and Load game
        // is disabled.
        Assert.True(PlayerPrefs.HasKey("Save_Index"));
        Assert.Equal(0, PlayerPrefs.GetInt("Save_Index"));
        Assert.False(Find<Button>("Load game").interactable);
        // Cleared so the assertion below sees only the four clips played here, in this order, and
        // nothing played during the scene's start.
        Host.Played.Clear();
        string[] clips = { "Click", "Coin", "Congratulations", "Whoosh" };
        foreach (string clip in clips) AudioController.PlaySound(clip);
        Assert.Equal(clips, Host.Played);

        // As at a new start of the program: the splash fades out, then a later load drops it at once.
        typeof(Fade_Start).GetField("fadePlayed", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
        // After 1.5 s the logo's alpha must lie mid-fade, between 0.2 and 0.8. One more second
        // must have removed the splash.
        Scene.Load();
        Host.Run(1.5f);
        float midFade = Find<Image>("Logo").color.a;
        Host.Run(1);
        Assert.InRange(midFade, 0.2f, 0.8f);
        Assert.False(Shows("Splash"));
        // A load right after a fade has played must drop the splash within a single frame.
        Scene.Load();
        Host.Run(Host.FrameTime);
        Assert.False(Shows("Splash"));
    }

    [Fact]
    public void The_profile_form_creates_nothing_until_complete_then_the_profile_Level_1_and_the_tutorial()
    {
        // Form fields keep their values across Do calls. The four Creates therefore lack, in turn,
        // country and sex, then country, then name (typing Name with no value empties it), then
        // age.
        Do("click New game", "type Name Ana", "type Age 20", "click Create");
        Do("pick Sex Female", "click Create");
        Do("pick Country Portugal", "type Name", "click Create");
        Do("type Name Ana", "type Age", "click Create");
        Assert.False(Shows("Level_1"));

        // Only this Create has all four fields filled. The age is stored as the string typed, and
        // every stat starts at 0.
        Do("type Age 20", "click Create");
        Assert.Equal(new[] { "Ana", "Portugal", "20", "Female" }, new[] { Player.Name, Player.Country, Player.Age, Player.Gender });
        Assert.All(Player.Stats.Values, score => Assert.Equal(0, score));
        Assert.True(Shows("Level_1"));
        Assert.True(Shows("Tutorial_Canvas"));
        Assert.False(Shows("Create_Profile"));
    }

    [Fact]
    public void After_the_demo_swing_a_swipe_ends_the_tutorial_and_the_intro_leads_to_the_level()
    {
        NewGame();
        // Right after NewGame no card exists yet, so a swipe command returns this message instead
        // of null.
        Assert.Equal("there is no card to swipe", Pointer.Command("swipe left"));
        Do("wait 3");
        // Swipes of 50 px fall below the side threshold checked in RuleTests, so two of them leave
        // the tutorial open.
        Pointer.Swipe(50);
        Pointer.Swipe(50);
        Host.Run(2);
        Assert.True(Shows("Tutorial_Canvas"));
        // A full swipe ends the tutorial and opens the first of two intro texts. The first Next
        // shows the second text, and the second Next closes the intro.
        Do("swipe left");
        Assert.False(Shows("Tutorial_Canvas"));
        Assert.StartsWith("Your team has been chosen", Find<TMP_Text>("Intro_Text").text);
        Do("click Next");
        Assert.StartsWith("Swipe the story cards", Find<TMP_Text>("Intro_Text").text);
        Do("click Next");
        Assert.False(Shows("Intro"));
        Assert.True(Shows("Level_1"));
    }

    [Fact]
    public void Story_cards_score_their_side_branch_to_a_planet_go_on_with_Next_and_end_in_the_finale()
    {
        ToStory();
        // The bar reads 0.25 on the first card, 0.5 on Plan and 1 on Camp, the finale card.
        Assert.Equal(0.25f, Bar);
        Do("swipe right");
        // Checks that showing a new card leaves exactly two handlers on each choice area's
        // delegate rather than adding more.
        Assert.All(Find<Card_Controller>("Story").GetComponentsInChildren<Card_Choice_Area>(), area => Assert.Equal(2, area.choice.GetInvocationList().Length));
        // Right on Start scores Realistic 2 and moves to Plan.
        Assert.Equal(2, Player.Stats["Realistic"]);
        Assert.Equal(("Plan", 0.5f), (LevelMaster.Instance.CurrentCard, Bar));
        Do("swipe left");
        Assert.Equal(1, Player.Stats["Teamworker"]);
        // Left on Plan scores Teamworker 1 and branches. The branch card Scene.Anevilen becomes
        // current and the planet becomes Social, then Next card returns to Camp.
        Assert.Equal((Scene.Anevilen, "Social"), (Player_Profile.Branch, Player.Planet));
        Assert.Equal(Scene.Anevilen, LevelMaster.Instance.CurrentCard);
        Do("click Next card");
        Assert.Equal(("Camp", 1f), (LevelMaster.Instance.CurrentCard, Bar));
        // Right on Camp ends the level: it scores Coordinator 2, unlocks WhyWhy, shows the
        // level-end popup and hides the story card.
        Do("swipe right");
        Assert.Equal(2, Player.Stats["Coordinator"]);
        Assert.Equal(new[] { "WhyWhy" }, Player.Tools);
        Assert.True(Shows("LevelEnd_PopUp"));
        Assert.False(Find<Card_Controller>("Story").gameObject.activeSelf);
    }

    [Fact]
    public void Each_card_is_saved_and_Load_game_restores_profile_stats_branch_planet_level_and_card()
    {
        ToStory();
        Do("swipe right", "swipe left");
        GameSave save = Save_System.LoadGame();
        // After two cards the save holds level 1, the branch card and progress 2.
        Assert.Equal((1, Scene.Anevilen, 2), (save.LevelIndex, save.QuestionID, save.Level_Progress));

        // Clearing the profile and reloading the scene means the values checked below can only
        // come from the save.
        Player_Profile.SetProfile(null, null);
        Scene.Load();
        Host.Run(2);
        Do("click Load game");
        Assert.Equal(("Ana", 2, 1), (Player.Name, Player.Stats["Realistic"], Player.Stats["Teamworker"]));
        Assert.Equal((Scene.Anevilen, "Social"), (Player_Profile.Branch, Player.Planet));
        // The restored level reports step 3 for a saved Level_Progress of 2.
        Assert.Equal(("Level_1", Scene.Anevilen, 3), (LevelMaster.Instance.name, LevelMaster.Instance.CurrentCard, LevelMaster.Instance.CurrentStep));
        Assert.False(Shows("MainMenu"));
    }

    [Fact]
    public void Pause_hides_the_level_Resume_shows_it_and_Main_menu_destroys_it_for_the_main_menu()
    {
        ToStory();
        Do("click Pause");
        // Shows finds only active objects, so here the paused level is hidden but not proven gone.
        Assert.False(Shows("Level_1"));
        Do("click Resume");
        Assert.True(Shows("Level_1"));
        Assert.False(Shows("Pause_Panel"));
        Do("click Pause", "click Main menu");
        // Host.Roots also lists inactive roots, which tells a destroyed level apart from a hidden
        // one.
        Assert.DoesNotContain(Host.Roots, root => root.name == "Level_1");
        Assert.True(Shows("MainMenu"));
        Assert.False(Shows("Pause_Panel"));
        // A new game after returning must build a level again, and LevelMaster.Instance must point
        // to it.
        NewGame();
        Assert.Equal("Level_1", LevelMaster.Instance.name);
    }

    [Fact]
    public void Only_unlocked_tools_open_as_the_planets_prefab_and_leaving_one_before_the_finale_warns()
    {
        // OpenTool sets the planet to Social, so the tool opens as its Social prefab.
        OpenTool("WhyWhy");
        Assert.True(Shows("WhyWhySocial"));
        // Leaving before the badge shows the warning and disables Story while Tools stays enabled.
        Do("click Exit tool");
        Assert.False(Shows("Level_Tools"));
        Assert.True(Shows("Warning"));
        Assert.True(Find<Button>("Tools").interactable);
        Assert.False(Find<Button>("Story").interactable);
        Do("click Tools");
        // Gantt was never unlocked, so its button rejects the click and Pointer.Command returns
        // the reason.
        Assert.Equal("Gantt is not interactable", Pointer.Command("click Gantt"));
    }

    [Fact]
    public void Gantt_pieces_lock_only_when_right_and_all_right_ends_the_puzzle_with_the_badge()
    {
        OpenTool("Gantt");
        Generic_DragNDrop wrong = Find<Generic_DragNDrop>("TaskC"), taskB = Find<Generic_DragNDrop>("TaskB");
        // TaskC stays in Week1 even though it is wrong there. TaskB, whose right slot is Week1,
        // finds it taken and goes back to its Startposition under GanttSocial; the positions are
        // compared as Vector2, so z is ignored.
        Do("drag TaskC Week1", "drag TaskB Week1");
        Assert.Equal("Week1", wrong.transform.parent.name);
        Assert.Equal((Vector2)taskB.Startposition, (Vector2)taskB.transform.localPosition);
        Assert.Equal("GanttSocial", taskB.transform.parent.name);
        // Moving TaskC out frees Week1. With TaskB in Week1 and TaskA in Week2 the puzzle is
        // solved: Congratulations plays, Continue and the end panel show, and the Gantt badge is
        // awarded.
        Do("drag TaskC Gantt_Task", "drag TaskB Week1", "drag TaskA Week2");
        Assert.Contains("Congratulations", Host.Played);
        Assert.True(Shows("Continue"));
        Assert.Equal(1, Find<CanvasGroup>("End_Panel").alpha);
        Assert.Contains("Gantt", Player.Badges);

        // Opening Details plays only Click. Closing it without TaskD on Day1 leaves Details_Done
        // hidden; placing TaskD first shows it.
        Do("click Details");
        Assert.Equal(new[] { "Click" }, Host.Played);
        Do("click Close details");
        Assert.False(Shows("Details_Done"));
        Do("click Details", "drag TaskD Day1", "click Close details");
        Assert.True(Shows("Details_Done"));
    }

    [Fact]
    public void The_why_why_parent_sets_its_children_answers_and_a_full_tree_earns_the_badge_on_Ready()
    {
        OpenTool("WhyWhy");
        WhyWhy_Slot why2 = Find<WhyWhy_Slot>("Why2"), why3 = Find<WhyWhy_Slot>("Why3");
        // Pieces go in out of order: ReasonA into Why2 before Why1 holds Cause, Weather into
        // Problem, then ReasonA into Why3, which leaves Why3 unoccupied.
        Do("drag ReasonA Why2", "drag Cause Why1", "drag Weather Problem", "drag ReasonA Why3");
        Assert.False(why3.Used_Slot);
        Do("drag ReasonB Why3");
        // Once Why1 holds Cause, Why2 and Why3 each expect one answer.
        Assert.Equal(new[] { "There are too few jobs." }, why2.correct_Answers);
        Assert.Equal(new[] { "The villages are far apart." }, why3.correct_Answers);
        Assert.True(Shows("Ready"));
        Assert.Equal(1, Find<CanvasGroup>("End_Panel").alpha);
        // A full tree shows Ready and the end panel, but the badge is given only when Ready is
        // clicked.
        Assert.Empty(Player.Badges);
        Do("click Ready");
        Assert.Equal(new[] { "WhyWhy" }, Player.Badges);

        // Taking the parent piece out empties both children's answer lists and clears their
        // Correct flags.
        WhyWhy_Tree_Controller.Instance.RemoveFromSlot(Find<WhyWhy_DragNDrop>("Cause"));
        Assert.Empty(why2.correct_Answers.Concat(why3.correct_Answers));
        Assert.False(why2.Correct || why3.Correct);
    }

    [Fact]
    public void The_warning_shows_while_a_tool_has_no_badge_and_an_earned_badge_shows_in_tools_and_achievements()
    {
        OpenTool("WhyWhy");
        Do("click Exit tool");
        Assert.True(Shows("Warning"));
        Do("click Tools", "click WhyWhy");
        SolveWhyWhy();
        Do("click Ready", "click Exit tool");
        // The warning is still up after the exit that follows earning the badge. It goes only once
        // Tools and then Story lead back to the story.
        Assert.True(Shows("Warning"));
        Do("click Tools", "click Story");
        Assert.False(Shows("Warning"));

        Do("click Tools");
        // An earned tool's button is disabled in the tools panel.
        Assert.False(Find<Button>("WhyWhy").interactable);
        Assert.Equal(new[] { "WhyWhy" }, ShownBadges());
        Do("click Pause", "click Main menu", "click Achievements");
        Assert.Equal(new[] { "WhyWhy" }, ShownBadges());
        // Closing Achievements plays only Click.
        Do("click Close");
        Assert.Equal(new[] { "Click" }, Host.Played);
    }

    /// <summary>
    /// Returns the parent name of each active image called Badge, which is the entry holding that
    /// badge.
    /// </summary>
    static string[] ShownBadges() =>
        Object.FindObjectsOfType<Image>().Where(image => image.name == "Badge").Select(badge => badge.transform.parent.name).ToArray();

    [Fact]
    public void Finishing_the_last_level_shows_and_stores_the_top_interest_type_and_team_role()
    {
        ToStory();
        // Exiting the tool opened after level 1 moves on to Level_2, and exiting the Gantt tool
        // after it brings up the end-of-game popup.
        Do("swipe right", "swipe right", "click Next card", "swipe left", "click Open tools", "click WhyWhy", "click Exit tool");
        Assert.Equal("Level_2", LevelMaster.Instance.name);
        Do("swipe right", "swipe left", "click Open tools", "click Gantt", "click Exit tool");
        Assert.True(Shows("EndGame_PopUp"));
        Do("click End game", "click Team role");

        // Realistic shows at 22%, and the team role is Plant. Texts and sprite come from the
        // Profile_Data tables under those keys.
        Assert.Equal(("Realistic", "22%"), (Find<TMP_Text>("Interest_Name").text, Find<TMP_Text>("Interest_Percent").text));
        Assert.Equal(Profile_Data.result_StartUp["Realistic"], Find<TMP_Text>("Interest_StartUp").text);
        Assert.Equal(("Plant", Profile_Data.result_Work["Plant"]), (Find<TMP_Text>("Team_Role_Name").text, Find<TMP_Text>("Team_Role_Work").text));
        Assert.Same(Profile_Data.result_Image["Plant"], Find<Image>("Team_Role_Image").sprite);
        // Finishing clears the game save, raises Save_Index to 1 and writes Results/result_1.save.
        Assert.Null(Save_System.LoadGame());
        Assert.Equal(1, PlayerPrefs.GetInt("Save_Index"));
        Assert.True(File.Exists(Path.Combine(DataPath, "Results", "result_1.save")));

        Profile stored = new Profile("Bo", "Greece", "30", "Male");
        stored.Stats["Artistic"] = 5;
        // A stored result opens with its own stats rather than the player's, and Save_Index is
        // left unchanged.
        Game_Controller.Instance.OpenResultsPanel(new Profile_Save(stored, 1));
        Assert.Equal("Artistic", Find<TMP_Text>("Interest_Name").text);
        Assert.Equal(1, PlayerPrefs.GetInt("Save_Index"));
    }

    [Fact]
    public void Music_and_sound_effects_toggle_their_source_and_apply_at_the_next_start()
    {
        AudioSource[] sources = Object.FindObjectsOfType<AudioSource>();
        Do("click Music");
        // Music plays Click because effects are still on. After Sound effects is turned off, its
        // own click plays nothing.
        Assert.Equal(new[] { "Click" }, Host.Played);
        Do("click Sound effects");
        bool[] muted = { sources[0].mute, sources[1].mute };
        string[] played = Host.Played.ToArray();
        // A second process on the same data folder shows both toggles OFF and an empty sound list,
        // so the settings persist. Toggling both again afterwards unmutes the sources.
        string nextStart = RunExample("click New game\n");
        Do("click Music", "click Sound effects");

        Assert.Equal(new[] { true, true }, muted);
        Assert.Empty(played);
        Assert.Contains("Music_Text: MUSIC OFF", nextStart);
        Assert.Contains("Sound effects_Text: SOUND EFFECTS OFF", nextStart);
        Assert.EndsWith("sounds: " + System.Environment.NewLine, nextStart);
        Assert.False(sources[0].mute || sources[1].mute);
    }

    [Fact]
    public void Reset_saves_removes_the_stored_results_and_sets_Save_Index_to_0()
    {
        // Each Save_Results adds one file under Results and raises Save_Index by one. Reset saves
        // deletes the folder itself and sets the index back to 0.
        Save_Profile.Save_Results(new Profile("Ana", "Portugal", "20", "Female"));
        Save_Profile.Save_Results(new Profile("Bo", "Greece", "30", "Male"));
        Assert.Equal(2, Directory.GetFiles(Path.Combine(DataPath, "Results")).Length);
        Assert.Equal(2, PlayerPrefs.GetInt("Save_Index"));
        Do("click Reset saves");
        Assert.False(Directory.Exists(Path.Combine(DataPath, "Results")));
        Assert.Equal(0, PlayerPrefs.GetInt("Save_Index"));
    }

    [Fact]
    public void Exit_ends_the_program()
    {
        // After Exit, the following New game must never reach the profile form, so its Form_Title
        // never appears in the output.
        string output = RunExample("click Exit\nclick New game\n");
        Assert.DoesNotContain("Form_Title", output);
        Assert.Contains("buttons: New game", output);
    }
}
