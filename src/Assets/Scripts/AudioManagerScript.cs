using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;

public class AudioManagerScript : MonoBehaviour
{
    public AudioMixer audioMixer;
    public Slider soundFXSlider;
    public Slider musicSlider;

    // Start is called before the first frame update
    void Start()
    {
        // Apply the saved volumes, full volume if none are saved
        SetFXVolume(PlayerPrefs.GetFloat("SoundFX Volume", 1));
        SetMusicVolume(PlayerPrefs.GetFloat("Music Volume", 1));
    }

    // Called by the settings sliders, and by the title menu to go back to the old volumes
    public void SetFXVolume(float volume)
    {
        PlayerPrefs.SetFloat("SoundFX Volume", volume);
        audioMixer.SetFloat("SoundFX Volume", 20 * Mathf.Log10(volume));
        soundFXSlider.value = volume;
    }

    public void SetMusicVolume(float volume)
    {
        PlayerPrefs.SetFloat("Music Volume", volume);
        audioMixer.SetFloat("Music Volume", 20 * Mathf.Log10(volume));
        musicSlider.value = volume;
    }
}
