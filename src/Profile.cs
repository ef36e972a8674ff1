/*
 * Plain player record: the constructor stores the four text fields, starts with empty badge and
 * tool lists and a Stats table of fifteen scores all at zero, and leaves Planet unset.
 */
using System.Collections.Generic;

public class Profile
{
    public string Name, Country, Age, Gender, Planet;
    public List<string> Badges;
    public List<string> Tools;
    public Dictionary<string, int> Stats;

    public Profile(string _Name, string _Country, string _Age, string _Gender)
    {
        Badges = new List<string>();
        Tools = new List<string>();
        // Profile_Save stores and restores scores by position in this key order, so reordering or
        // adding keys changes how existing saves load.
        Stats = new Dictionary<string, int>
        {
            { "Realistic", 0 },
            { "Investigative", 0 },
            { "Artistic", 0 },
            { "Social", 0 },
            { "Enterprising", 0 },
            { "Conventional", 0 },
            { "Implementer", 0 },
            { "Coordinator", 0 },
            { "Shaper", 0 },
            { "Plant", 0 },
            { "Resource_Investigator", 0 },
            { "Monitor_Evaluator", 0 },
            { "Teamworker", 0 },
            { "Completer_Finisher", 0 },
            { "Specialist", 0 },
        };
        Name = _Name;
        Country = _Country;
        Age = _Age;
        Gender = _Gender;
    }
}
