/*
 * Shows a pulsing warning while the player profile holds fewer badges than tools, and sets a
 * progress bar's fill. Awake stores the latest instance in the static Instance for other code to
 * call.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Warning_Control : MonoBehaviour
{
    [SerializeField] private GameObject warning_GO;
    public Image progressBar;

    public static Warning_Control Instance;

    private void Awake()
    {
        Instance = this;
    }
    void Start()
    {
        if (Player_Profile.GetProfile().Badges.Count < Player_Profile.GetProfile().Tools.Count)
        {
            ShowWarning();
        }
    }

    public void ShowWarning()
    {
        if (Player_Profile.GetProfile().Badges.Count < Player_Profile.GetProfile().Tools.Count)
        {
            // Cancels earlier tweens on the warning first, so repeated calls don't stack several
            // ping-pong loops.
            LeanTween.cancel(warning_GO);
            warning_GO.SetActive(true);
            // Starting at 0.7 makes the ping-pong loop pulse the scale between 0.7 and 1, each
            // half taking 0.5 seconds.
            warning_GO.transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
            LeanTween.scale(warning_GO, Vector3.one, 0.5f).setLoopPingPong();
        }
    }
    public void HideWarning()
    {
        LeanTween.cancel(gameObject);
        warning_GO.SetActive(false);
    }

    public void CalculateProgressBar(float fill)
    {
        progressBar.fillAmount = fill;
    }
}
