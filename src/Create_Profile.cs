/*
 * Collects name, age, country and sex from child input fields and dropdowns, and starts the game
 * once all are filled. Awake finds the fields by child order and points each dropdown at its last
 * option. CreateProfile treats that option as unset by its label. A valid form stores a new
 * Profile, resets stats, advances the level, hides this UI and spawns the tutorial canvas.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;
public class Create_Profile : MonoBehaviour
{
    /// <summary>
    /// Only the first instance is stored in Instance; later ones still initialise their fields but
    /// do not replace it.
    /// </summary>
    public static Create_Profile Instance;

    TMP_InputField name_Input;
    TMP_Dropdown country_Dropdown;
    TMP_InputField age_Input;
    TMP_Dropdown sex_Dropdown;

    TMP_Text name_Surname_text;
    TMP_Text country_text;
    TMP_Text age_text;
    TMP_Text gender_text;
    TMP_Text resultsText;

    GameObject resultGameobject;
    private void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }

        // The first input-field child is taken as the name and the second as the age, so their
        // order in the hierarchy matters.
        name_Input = GetComponentsInChildren<TMP_InputField>()[0];
        age_Input = GetComponentsInChildren<TMP_InputField>()[1];

        country_Dropdown = GetComponentsInChildren<TMP_Dropdown>()[0];
        country_Dropdown.value = country_Dropdown.options.Count - 1;

        sex_Dropdown = GetComponentsInChildren<TMP_Dropdown>()[1];
        sex_Dropdown.value = sex_Dropdown.options.Count - 1;
        



    }

    public void CreateProfile()
    {
        bool check = true;
        if(name_Input.text == "")
        {
            check = false;
        }
        if(age_Input.text == "")
        {
            check = false;
        }
        if(country_Dropdown.options[country_Dropdown.value].text == "Country")
        {
            check = false;
        }
        if(sex_Dropdown.options[sex_Dropdown.value].text == "Sex")
        {
            Debug.Log("Null Sex");
            check = false;
        }

        if (check)
        {
            Player_Profile.SetProfile(new Profile(name_Input.text, country_Dropdown.options[country_Dropdown.value].text, age_Input.text, sex_Dropdown.options[sex_Dropdown.value].text));
            Player_Profile.ResetStats();
            Game_Controller.Instance.NextLevel();

            transform.GetChild(0).gameObject.SetActive(false);
            gameObject.SetActive(false);
            Instantiate(Resources.Load<GameObject>("Tutorial_Canvas"));
        }
    }
}
