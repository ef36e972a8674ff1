/*
 * Static store for the active Profile and a branch string. GetPlanet, ResetStats, AddBadge,
 * AddTool and SetPlanet all dereference profile, so SetProfile must come first.
 */
using System.Collections.Generic;
using UnityEngine;

public class Player_Profile : MonoBehaviour
{
    private static Profile profile;
    public static string Branch;
    public static void SetProfile(Profile _profile)
    {
        profile = _profile;
    }

    public static void SetProfile(Profile _profile, string branch)
    {
        profile = _profile;
        Branch = branch;
    }

    public static string GetPlanet()
    {
        return profile.Planet;
    }

    public static Profile GetProfile()
    {
        return profile;
    }

    public static void ResetStats()
    {
        // Builds a new table with the same keys in the same enumeration order, all set to zero,
        // e.g. Shaper 4 becomes Shaper 0.
        Dictionary<string, int> stats = new Dictionary<string, int>();

        foreach (string field in profile.Stats.Keys)
        {
            stats.Add(field, 0);
        }

        profile.Stats.Clear();

        profile.Stats = stats;
    }

    public static void AddBadge(string badge)
    {
        // Duplicates are ignored, so each badge appears once; AddTool below works the same way.
        if (!profile.Badges.Contains(badge))
        {
            profile.Badges.Add(badge);
        }
    }

    public static void AddTool(string tool)
    {
        if (!profile.Tools.Contains(tool))
        {
            profile.Tools.Add(tool);
        }
    }

    public static void SetPlanet(string planet)
    {
        profile.Planet = planet;
    }
}
