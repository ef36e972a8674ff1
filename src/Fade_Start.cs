/*
 * Plays a start-up fade once per run. fadePlayed is static, so only the first instance waits one
 * second, tweens every child RectTransform's alpha to zero over one second and then destroys
 * itself. Any later instance destroys itself at once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.UI;


public class Fade_Start : MonoBehaviour
{
    static bool fadePlayed;
    
    
    // Start is called before the first frame update
    void Start()
    {
        if (!fadePlayed)
        {
            fadePlayed = true;
            StartCoroutine(WaitTofade());
        }
        else
        {
            Destroy();
        }
    }

    IEnumerator WaitTofade()
    {
        RectTransform[] images = GetComponentsInChildren<RectTransform>();
        yield return new WaitForSeconds(1f);

        for(int i = 0; i < images.Length; i++)
        {
            LeanTween.alpha(images[i], 0, 1).setOnComplete(Destroy);
        }
    }


    void Destroy()
    {
        Destroy(gameObject);
    }
}
