/*
 * Keeps one audio manager that survives scene loads, uses its first two AudioSources for music and
 * effects, and indexes every clip under Resources/Sound by name. At Start, a saved 0 for "Music"
 * or "SFX" mutes that source and relabels its listed buttons. The toggle methods flip mute,
 * relabel the clicked button and save 1 or 0. PlaySound relies on Awake having filled the static
 * sources and dictionary.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class AudioController : MonoBehaviour
{
    /// <summary>
    /// Set by the first Awake; later copies destroy themselves, so the statics stay tied to the
    /// first object.
    /// </summary>
    public static AudioController Instance;
    private static AudioSource audioSource;
    private static AudioSource sfxAudioSource;

    /// <summary>
    /// Static and keyed by clip name; two clips with the same name make Add throw.
    /// </summary>
    private static Dictionary<string, AudioClip> audioclips = new Dictionary<string, AudioClip>();

    [SerializeField] private Sprite soundOn_Sprite;
    [SerializeField] private Sprite soundOff_Sprite;

    [SerializeField] private Sprite SFXOn_Sprite;
    [SerializeField] private Sprite SFXOff_Sprite;

    [SerializeField] private GameObject[] audioButtonImages;
    [SerializeField] private GameObject[] sfxButtonImages;


    void Awake()
    {
        if (Instance == null)
        {
            Instance = this;

            DontDestroyOnLoad(this);

            // The object needs at least two AudioSources: the first plays music, the second plays
            // effects.
            audioSource = GetComponents<AudioSource>()[0];
            sfxAudioSource = GetComponents<AudioSource>()[1];

            AudioClip[] clips = Resources.LoadAll<AudioClip>("Sound");

            for (int i = 0; i < clips.Length; i++)
            {
                audioclips.Add(clips[i].name, clips[i]);
            }
        }
        else
        {
            Destroy(gameObject);
        }
    }

    private void Start()
    {
        // Only a stored 0 mutes at start; a missing key or any other value leaves the sources and
        // button images as set up in the scene.
        if (PlayerPrefs.HasKey("Music"))
        {
            if (PlayerPrefs.GetInt("Music") == 0)
            {
                audioSource.mute = true;
                SetSoundImages(soundOff_Sprite, "MUSIC OFF");
            }
        }

        if (PlayerPrefs.HasKey("SFX"))
        {
            if (PlayerPrefs.GetInt("SFX") == 0)
            {
                sfxAudioSource.mute = true;
                SetSFXImages(SFXOff_Sprite, "SOUND EFFECTS OFF");
            }
        }
    }

    private void SetSoundImages(Sprite sprite, string text)
    {
        for (int i = 0; i < audioButtonImages.Length; i++)
        {
            // Index 1 skips the first Image found, which can be the object's own Image, so each
            // entry needs at least two active Images.
            audioButtonImages[i].GetComponentsInChildren<Image>()[1].sprite = sprite;
            audioButtonImages[i].GetComponentInChildren<TMP_Text>().text = text;
        }
    }

    private void SetSFXImages(Sprite sprite, string text)
    {
        for (int i = 0; i < sfxButtonImages.Length; i++)
        {
            sfxButtonImages[i].GetComponentsInChildren<Image>()[1].sprite = sprite;
            sfxButtonImages[i].GetComponentInChildren<TMP_Text>().text = text;
        }
    }

    private void SetButton(GameObject gameObject, Sprite sprite, string text)
    {
        // Passing true also finds inactive Images and texts, unlike SetSoundImages and
        // SetSFXImages.
        gameObject.GetComponentsInChildren<Image>(true)[1].sprite = sprite;
        gameObject.GetComponentInChildren<TMP_Text>(true).text = text;
    }

    public void SoundButton(GameObject gameObject)
    {
        if (audioSource.mute)
        {
            audioSource.mute = false;
            SetButton(gameObject, soundOn_Sprite, "MUSIC ON");
            PlayerPrefs.SetInt("Music", 1);
        }
        else
        {
            audioSource.mute = true;
            SetButton(gameObject, soundOff_Sprite, "MUSIC OFF");
            PlayerPrefs.SetInt("Music", 0);
        }
    }

    public void SoundFXButton(GameObject gameObject)
    {
        if (sfxAudioSource.mute)
        {
            sfxAudioSource.mute = false;
            SetButton(gameObject, SFXOn_Sprite, "SOUND EFFECTS ON");
            PlayerPrefs.SetInt("SFX", 1);
        }
        else
        {
            sfxAudioSource.mute = true;
            SetButton(gameObject, SFXOff_Sprite, "SOUND EFFECTS OFF");
            PlayerPrefs.SetInt("SFX", 0);
        }
    }

    public static void PlaySound(string audioClip)
    {
        // Throws KeyNotFoundException when no loaded clip has that name.
        sfxAudioSource.PlayOneShot(audioclips[audioClip]);
    }
}
