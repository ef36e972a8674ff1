/*
 * Checks that turning a Profile into a Profile_Save and back with ToProfile keeps every field,
 * badge, tool and stat.
 */
using System.Linq;
using Xunit;

// The game keeps static state, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ProfileSaveTests : GameTest
{
    [Fact]
    public void A_profile_turned_into_a_save_and_back_keeps_every_field_and_stat_under_its_key()
    {
        Profile profile = new Profile("Ana", "Portugal", "20", "Female") { Planet = "Social" };
        profile.Badges.Add("WhyWhy");
        profile.Tools.Add("WhyWhy");
        profile.Tools.Add("Gantt");
        // Giving each stat its own score (1, 2, 3, …) exposes any stat restored under the wrong
        // key. ToList copies the keys, because the dictionary is written to while the loop runs.
        int score = 1;
        foreach (string stat in profile.Stats.Keys.ToList())
            profile.Stats[stat] = score++;

        Profile back = new Profile_Save(profile).ToProfile();

        Assert.Equal(new[] { "Ana", "Portugal", "20", "Female", "Social" },
            new[] { back.Name, back.Country, back.Age, back.Gender, back.Planet });
        Assert.Equal(profile.Badges, back.Badges);
        Assert.Equal(profile.Tools, back.Tools);
        // Sorting both sides by key makes the check independent of dictionary order.
        Assert.Equal(profile.Stats.OrderBy(pair => pair.Key), back.Stats.OrderBy(pair => pair.Key));
    }
}
