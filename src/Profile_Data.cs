/*
 * Static lookup tables for result screens, keyed by the fifteen stat names used in Profile.Stats:
 * four tables of bullet-list text, one of fixed integers, and sprite and colour tables filled from
 * the inspector array of the first Profile_Data to wake. The text and integer tables exist as soon
 * as the class loads and need no instance, while result_Image and result_Color stay empty until
 * some Profile_Data runs Awake. Entries are listed in a different order from Profile.Stats, which
 * matters only to code that enumerates them, not to lookups by key.
 */
using System.Collections.Generic;
using UnityEngine;

public class Profile_Data : MonoBehaviour
{
    /// <summary>
    /// Maps each stat name to a heading line followed by bullet lines separated by \n. Most
    /// headings end in a colon, though Investigative's runs into its first bullet. Reading with the
    /// indexer and a name outside the fifteen throws KeyNotFoundException, while TryGetValue
    /// returns false.
    /// </summary>
    public static Dictionary<string, string> result_Personality = new Dictionary<string, string>
    {
        {"Realistic", "Realistic people are:\n • assertive\n• physical active\n• independent\n• practical minded\n• strong\n• competitive" },
        {"Investigative", "Investigative people prefer \n• to think rather than to act or perform practical activities\n• they are precise intellectual and observant" },
        {"Artistic", "Artistic people are:\n• creative\n• innovative\n• expressive\n• independent" },
        {"Social", "Social people are:\n• sensitive to the needs of the others\n• have strong interpersonal\n• social verbal skills\n• are usually cheerful;" },
        {"Enterprising", "Enterprising people are:\n• persuasive\n• verbally skilled\n• social and ambitious" },
        {"Conventional", "Conventional people are:\n• methodical\n• accurate\n• structured\n• organized" },
        { "Shaper", "Shapers are:\n• dynamic\n• task-focused\n• goals-driven\n• usually extroverted" },
        { "Coordinator", "Coordinators are:\n• calm\n• mature\n• confident\n• decision-makers\n• leaders\n• delegate well activities to others" },
        { "Implementer", "Implementers are:\n• conservative\n• disciplined\n• systematic\n• efficient and doers." },
        { "Completer_Finisher", "Completers are:\n• accurate\n• orderly\n• conscientious and anxious\n• have high standards\n• don’t have trust to the others" },
        { "Resource_Investigator", "Investigators are:\n• enthusiastics\n• optimistics\n• extroverted\n• outgoing" },
        { "Teamworker", "Teamworkers are:\n• good listeners\n• negotiators\n• supportive\n• flexible\n• diplomatics\n• indecisive\n• usually low-profile" },
        { "Plant", "Plants are:\n• creative\n• innovative\n• free thinkers\n• unorthodox\n• usually introverted" },
        { "Monitor_Evaluator", "Evaluators are:\n• fair\n• logical\n• judging\n• critical thinkers\n• sometimes detached or unemotional" },
        { "Specialist", "Specialists are:\n• Single-minded\n• self-starting\n• dedicated\n• like to work alone\n• can become engaging when they can help in their field" },
    };

    /// <summary>
    /// Same fifteen keys and bullet layout as result_Personality, one text per stat describing
    /// preferences; the Plant entry holds a second heading and a second list inside the same
    /// string.
    /// </summary>
    public static Dictionary<string, string> result_Interests = new Dictionary<string, string>
    {
        {"Realistic", "Realistic people like:\n• action\n• physical activity\n• mechanics\n• practical or scientific areas" },
        {"Investigative", "Investigative people like:\n• to study\n• understand theories\n• solve math or scientific problems\n• analyze data and experiment" },
        {"Artistic", "Artistic people like:\n• creative arts\n• music\n• writing" },
        {"Social", "Social people like:\n• to working closely with other people\n• providing service to the others eg. teaching, counseling, nursing" },
        {"Enterprising", "Enterprising people like:\n• to have prestige and status\n• lead groups\n• organize the others\n• give speeches" },
        {"Conventional", "Conventional people like:\n• structured work\n• repetitive tasks\n• conventional things" },
        { "Shaper", "Shapers like:\n• to set goals and achieve them\n• stimulate\n• challenge and shape people to succeed their aims\n• question the norms\n• find the best approaches for solving problems" },
        { "Coordinator", "Coordinators like:\n• to lead a team\n• delegate activities\n• have prestige and status" },
        { "Implementer", "Implementers like:\n• to turn ideas into action\n• deliver everything on time according to the plan\n• They don’t like changes and flexibility" },
        { "Completer_Finisher", "They like:\n• to focus on the details\n• to accomplish everything with perfection and on time" },
        { "Resource_Investigator", "Investigators like:\n• to find new resources and contacts\n• negotiate\n• seize opportunities\n• create possibilities" },
        { "Teamworker", "Teamworkers like:\n• to work in a team\n• maintain a good atmosphere with no conflicts" },
        { "Plant", "Plants like:\n• to create new ideas\n• innovate\n• create new approaches and work alone\nThey don’t like:\n• hard criticism\n• working with other plants" },
        { "Monitor_Evaluator", "Evaluators like:\n• to analyze everything\n• see all the available options\n• evaluate all solutions based in logical ground\n• carefully weigh the pros and cons of any idea" },
        { "Specialist", "Specialists like:\n• to work on their field\n• read books and new research on their expertise\n• give helpful information to the others based on their knowledge." },
    };

    /// <summary>
    /// Unlike the other text tables, these values have no heading: each starts with a line break
    /// and goes straight into the bullet lines.
    /// </summary>
    public static Dictionary<string, string> result_Work = new Dictionary<string, string>
    {
        {"Realistic", "\n• Farmer\n• Engineers\n• Fire Fighter\n• Architect\n• Sports instructor\n• Veterinarian\n• Electrician\n• Police Officer\n• Truck Driver" },
        {"Investigative", "\n• Scientist\n• Mathematician\n• Surveyor\n• Pharmacist\n• Computer Programmer" },
        {"Artistic", "\n• Designer\n• Musician\n• Book Editor\n• Art teacher\n• Actor" },
        {"Social", "\n• Teacher\n• Counselor\n• Social worker\n• Nurse" },
        {"Enterprising", "\n• Manager\n• Attorney\n• Real Estate Agent\n• School Principal" },
        {"Conventional", "\n• Bookkeeper\n• Mail Carrier\n• Secretary\n• Secretary\n• IT engineer" },
        { "Shaper", "\n• European project manager\n• Journalist\n• Politician" },
        {"Coordinator", "\n•Chef\n• School principal\n• Manager\n• Architect" },
        { "Implementer", "\n• Engineer\n• Event manager\n• IT\n• Project Manager" },
        { "Completer_Finisher", "\n• Editor in chief\n• translator\n• lawer" },
        { "Resource_Investigator", "\n•HR manager, Politician\n• Academics\n• Scientists\n• Agends" },
        { "Teamworker", "\n•Diplomat\n• Firefighter\n• Customer service representative\n• Athlete\n• Administration officer" },
        { "Plant", "\n• Marketing specialist\n• Designer\n• Social media manager" },
        { "Monitor_Evaluator", "\n• Judge\n• Quality analyst\n• Policy maker"  },
        { "Specialist", "\n• Senior engineers\n• Epidemiologist\n• Doctor\n• Criminologist"}
    };

    /// <summary>
    /// Every value opens with the same heading line followed by bullets; the keys match the other
    /// tables, so one stat name reads all four texts.
    /// </summary>
    public static Dictionary<string, string> result_StartUp = new Dictionary<string, string>
    {
        {"Realistic", "In a social startup:\n• you can help in mechanical solutions\n• activities that need physical strength\n• outside or sport activities\n• activities that include animals\n• activities that include traveling" },
        {"Investigative", "In a social startup:\n• you can help in research of business\n• product development\n• data analytics in any field\n• method development and other relevant activities" },
        {"Artistic", "In a social startup:\n• you can help in artistic concepts like development of visual identity\n• content creation for social media\n• creative activities" },
        {"Social", "In a social startup:\n• you can help in marketing\n• activities with face to face interactions with clients\n• workshops-training\n• counseling" },
        {"Enterprising", "In a social startup:\n• you can help in management\n• marketing\n• activities that needs organization of many people" },
        {"Conventional", "In a social startup:\n• you can help in account management\n• IT surveillance\n• HR consultant" },
        { "Shaper", "In a social startup:\n• you can play the role of “scaling partner” or “programme strategic”\n• coordinate activities that are task or goal focused\n• evaluate and challenge the team" },
        { "Coordinator", "In a social startup:\n• you can play the role of “Evangelist” or “Scaling partner” and lead the team to innovate\n• stick together to a common goal" },
        { "Implementer", "In a social startup:\n• you can help in realization of ideas\n• make plans\n• scale up ideas\n• do the hard work that none else want to" },
        { "Completer_Finisher", "In a social startup:\n• you can play the role of evaluator or accountant on an activity that needs accuracy to the detail" },
        { "Resource_Investigator", "In a social startup:\n• you can play the role of “Connector”\n• build and maintain a network of people and organizations\n• create fundraising opportunities" },
        { "Teamworker", "In a social startup:\n• you can play the role of negotiator and teambuilder\n• work in activities that include many people and are team-based" },
        { "Plant", "In a social startup:\n• you can play the role of innovator\n• you can develop new ideas, solutions and value proposition for your service or products" },
        { "Monitor_Evaluator", "In a social startup:\n• you can play the role of “Realist” that analyze and evaluate all possibilities\n• take part in monitoring and evaluation activities" },
        { "Specialist", "In a social startup:\n• you can play the role of “Expert” that offers specific knowledge to the team and contribute to the development of Unique value proposition" },
    };

    /// <summary>
    /// Filled by Awake from namedSprites and keyed by each entry's SpriteName; unlike the text
    /// tables, it is empty until a Profile_Data instance wakes.
    /// </summary>
    public static Dictionary<string, Sprite> result_Image = new Dictionary<string, Sprite>();
    /// <summary>
    /// Filled in the same loop as result_Image, so both hold the same keys, each mapped to that
    /// entry's colour.
    /// </summary>
    public static Dictionary<string, Color32> result_Color = new Dictionary<string, Color32>();

    /// <summary>
    /// Inspector row pairing a name with a sprite and a Color32, whose channels are bytes from 0 to
    /// 255; Awake splits each row across result_Image and result_Color.
    /// </summary>
    [System.Serializable]
    public struct NamedSprite
    {
        public string SpriteName;
        public Sprite _Sprite;
        public Color32 color32;
    }

    /// <summary>
    /// Read only by the first instance whose Awake finds result_Image empty; later instances'
    /// arrays are ignored.
    /// </summary>
    [SerializeField] private NamedSprite[] namedSprites;

    private void Awake()
    {
        // The statics outlive this object and scene loads, so this guard stops a second Awake from
        // adding the same names again, which Dictionary.Add would reject with an
        // ArgumentException. It checks only result_Image, relying on both tables being filled
        // together.
        if (result_Image.Count == 0)
        {
            // Rows are added in array order; an empty namedSprites array leaves both tables empty,
            // so the next Awake tries again.
            for (int i = 0; i < namedSprites.Length; i++)
            {
                // Two rows with the same SpriteName make Add throw here, before result_Color is
                // touched; earlier rows stay in both tables, and because result_Image is no longer
                // empty, no later Awake retries.
                result_Image.Add(namedSprites[i].SpriteName, namedSprites[i]._Sprite);
                result_Color.Add(namedSprites[i].SpriteName, namedSprites[i].color32);
            }
        }
    }

    /// <summary>
    /// Gives each of the fifteen stat names a fixed integer: 9 for Realistic and 10 for the other
    /// fourteen. Nothing here changes it at run time.
    /// </summary>
    public static Dictionary<string, int> totals = new Dictionary<string, int>
        {
            { "Realistic", 9 },
            { "Investigative", 10 },
            { "Artistic", 10 },
            { "Social", 10},
            { "Enterprising", 10 },
            { "Conventional", 10 },
            { "Shaper", 10 },
            { "Coordinator", 10 },
            { "Implementer", 10 },
            { "Completer_Finisher", 10 },
            { "Resource_Investigator", 10 },
            { "Teamworker", 10 },
            { "Plant", 10 },
            { "Monitor_Evaluator", 10 },
            { "Specialist", 10},
        };
}
