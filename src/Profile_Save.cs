/*
 * Snapshot of a Profile in array form: either constructor copies the four text fields, the scores,
 * badges, tools and planet, and stamps the current local time, and ToProfile rebuilds a Profile
 * from them. Scores are kept without their names, in the order Profile.Stats enumerates them, and
 * ToProfile pairs them back by position with a fresh Profile's keys.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

[Serializable]
public class Profile_Save
{
    // profile information
    private string[] profile_Info = new string[4]; // name, country, age, gender
    /// <summary>
    /// Replaced in each constructor by an array sized to Stats.Count.
    /// </summary>
    private int[] profile_data = new int[15]; // the scores

    private string[] badges;
    private string[] tools;
    private string planet;

    /// <summary>
    /// Year, month, day, hour and minute of local time when the snapshot was made.
    /// </summary>
    public int[] date_Time = new int[5];
    public int index;


    public Profile_Save(Profile profile)
    {
        profile_Info[0] = profile.Name;
        profile_Info[1] = profile.Country;
        profile_Info[2] = profile.Age;
        profile_Info[3] = profile.Gender;

        int i = 0;
        profile_data = new int[profile.Stats.Count];
        foreach (int value in profile.Stats.Values)
        {
            profile_data[i] = value;
            i++;
        }

        badges = new string[profile.Badges.Count];
        for (int j = 0; j < badges.Length; j++)
        {
            badges[j] = profile.Badges[j];
        }

        tools = new string[profile.Tools.Count];
        for (int j = 0; j < tools.Length; j++)
        {
            tools[j] = profile.Tools[j];
        }

        planet = profile.Planet;

        date_Time[0] = DateTime.Now.Year;
        date_Time[1] = DateTime.Now.Month;
        date_Time[2] = DateTime.Now.Day;
        date_Time[3] = DateTime.Now.Hour;
        date_Time[4] = DateTime.Now.Minute;
    }

    public Profile_Save(Profile profile, int i)
    {
        profile_Info[0] = profile.Name;
        profile_Info[1] = profile.Country;
        profile_Info[2] = profile.Age;
        profile_Info[3] = profile.Gender;
        // Stored one above the given value, e.g. 0 becomes 1.
        index = i + 1;

        // Logs the 15 from the field initializer, before the array is resized below.
        Debug.Log("Profile Data Length " + profile_data.Length);
        int j = 0;
        profile_data = new int[profile.Stats.Count];
        foreach (int value in profile.Stats.Values)
        {
            Debug.Log(j);
            profile_data[j] = value;
            j++;
        }

        badges = new string[profile.Badges.Count];
        for (int k = 0; k < badges.Length; k++)
        {
            badges[k] = profile.Badges[k];
        }

        tools = new string[profile.Tools.Count];
        for (int k = 0; k < tools.Length; k++)
        {
            tools[k] = profile.Tools[k];
        }

        planet = profile.Planet;

        date_Time[0] = DateTime.Now.Year;
        date_Time[1] = DateTime.Now.Month;
        date_Time[2] = DateTime.Now.Day;
        date_Time[3] = DateTime.Now.Hour;
        date_Time[4] = DateTime.Now.Minute;
    }

    public Profile ToProfile()
    {
        Profile profile = new Profile(profile_Info[0], profile_Info[1], profile_Info[2], profile_Info[3]);

        int i = 0;
        Dictionary<string, int> stats = new Dictionary<string, int>();
        Debug.Log(profile_data.Length);
        foreach (string stat in profile.Stats.Keys)
        {
            // The i-th stored score goes to the i-th key, e.g. the first score to Realistic; an
            // array shorter than the key count throws IndexOutOfRangeException.
            stats.Add(stat, profile_data[i]);
            i++;
        }

        foreach (string badge in badges)
        {
            profile.Badges.Add(badge);
        }

        foreach (string tool in tools)
        {
            profile.Tools.Add(tool);
        }

        profile.Planet = planet;
        // Replaces the zeroed table that the Profile constructor created.
        profile.Stats = stats;

        return profile;
    }
}
