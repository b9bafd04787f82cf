/*
 * Checks the menu scripts by building each one from bare game objects, calling its button methods
 * directly, then reading back the scene names the base class records, the panels' active flags,
 * the event system's selection and the audio state. Title wires the title menu to an event system
 * and an audio manager and runs it briefly before a test acts; Click gives a mouse press and its
 * release a frame each. Because the base constructor clears loaded, every scene-name assertion
 * sees only this test's loads, in call order.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuTests : EngineTest
{
    // "Title Screen": the menu with its three panels, the event system and the audio manager
    private static TitleMenu Title()
    {
        var titleMenu = new GameObject("Title Menu").AddComponent<TitleMenu>();
        titleMenu.gameObject.AddComponent<AudioSource>();
        titleMenu.menuSound = new AudioClip();
        // The menu holds the event system's GameObject rather than the component, so tests fetch
        // the EventSystem back from it.
        titleMenu.eventSystemGameObject = Scenes.Part<EventSystem>("Event System").gameObject;
        var audioManager = Scenes.Part<AudioManagerScript>("Audio Manager");
        // The settings test reads volumes back from this mixer through GetFloat, so the manager
        // needs one.
        audioManager.audioMixer = new AudioMixer();
        Scenes.Fill(audioManager);
        titleMenu.audioManager = audioManager.gameObject;
        Scenes.Fill(titleMenu);
        titleMenu.eventSystemGameObject.GetComponent<EventSystem>().firstSelectedGameObject = titleMenu.bumpBossButton;
        // The first-run volumes are checked right after Title returns, so they must already be in
        // place after this short run.
        Scenes.Run(0.1f);
        return titleMenu;
    }

    /// <summary>
    /// Press and release each get their own frame, so a script polling Mouse0 sees it go down and
    /// then come up.
    /// </summary>
    private static void Click()
    {
        Input.SetButton("Mouse0", true);
        Engine.RunFrame(0.1f);
        Input.SetButton("Mouse0", false);
        Engine.RunFrame(0.1f);
    }

    [Fact]
    public void TheSplashScreenHandsOnToTheTitle()
    {
        // Only GoToTitle is called, and the title scene must be the one scene loaded.
        new GameObject("Splash").AddComponent<GoToTitleFromSplashScreenScript>().GoToTitle();

        Assert.Equal(new[] { "Title Screen" }, loaded);
    }

    [Fact]
    public void TheTitleMenuStartsAGameModeOrQuits()
    {
        var titleMenu = Title();
        var quit = false;
        Action onQuit = () => quit = true;
        // Application.quitting is static, so the handler is removed straight after Quit to keep it
        // from reaching later tests.
        Application.quitting += onQuit;
        titleMenu.Quit();
        Application.quitting -= onQuit;

        // The order of the loaded list follows these two calls.
        titleMenu.BumpBossButton();
        titleMenu.RaceButton();

        Assert.True(quit);
        Assert.Equal(new[] { "Bump Boss Setup", "Race Setup" }, loaded);
    }

    [Fact]
    public void SettingsAndCreditsShowAloneAndAClickReselectsTheirFirstControl()
    {
        var titleMenu = Title();
        var eventSystem = titleMenu.eventSystemGameObject.GetComponent<EventSystem>();
        var menuSound = titleMenu.GetComponent<AudioSource>();

        // The panel and the selection change at once, but the menu sound starts only on the next
        // frame: isPlaying is false before RunFrame and true after.
        titleMenu.SettingsMenu();
        Assert.Equal(new[] { false, true, false }, new[] { titleMenu.mainMenu.activeSelf, titleMenu.settingsMenu.activeSelf, titleMenu.creditsMenu.activeSelf });
        Assert.Same(titleMenu.soundFXSliderObject, eventSystem.currentSelectedGameObject);
        Assert.False(menuSound.isPlaying);
        Engine.RunFrame(0.1f);
        Assert.True(menuSound.isPlaying);

        // Selecting elsewhere and then clicking must put the selection back on the panel's first
        // control, the effects slider.
        eventSystem.SetSelectedGameObject(titleMenu.backButton);
        Click();
        Assert.Same(titleMenu.soundFXSliderObject, eventSystem.currentSelectedGameObject);

        // Credits shows alone, with the back button as its first control.
        titleMenu.CreditsMenu();
        Assert.Equal(new[] { false, false, true }, new[] { titleMenu.mainMenu.activeSelf, titleMenu.settingsMenu.activeSelf, titleMenu.creditsMenu.activeSelf });
        Assert.Same(titleMenu.backButton, eventSystem.currentSelectedGameObject);
    }

    [Fact]
    public void BackFromTheSettingsPutsBackTheVolumesAndAcceptKeepsThem()
    {
        var titleMenu = Title();
        var audioManager = titleMenu.audioManager.GetComponent<AudioManagerScript>();
        // A first run starts at full volume
        Assert.Equal(1, PlayerPrefs.GetFloat("SoundFX Volume"));
        // Full volume on a first run shows in the mixer as 0 dB.
        Assert.True(audioManager.audioMixer.GetFloat("Music Volume", out var musicDecibels));
        Assert.Equal(0, musicDecibels);

        titleMenu.SettingsMenu();
        // Values are changed without accepting, so Back must restore the saved prefs and both
        // sliders to 1 and the mixer to 0 dB.
        audioManager.SetFXVolume(0.1f);
        audioManager.SetMusicVolume(0.01f);
        titleMenu.BackToMainMenu();

        Assert.Equal(1, PlayerPrefs.GetFloat("SoundFX Volume"));
        Assert.Equal(1, PlayerPrefs.GetFloat("Music Volume"));
        Assert.Equal(1, audioManager.soundFXSlider.value);
        Assert.Equal(1, audioManager.musicSlider.value);
        audioManager.audioMixer.GetFloat("SoundFX Volume", out var fxDecibels);
        Assert.Equal(0, fxDecibels);

        titleMenu.SettingsMenu();
        audioManager.SetFXVolume(0.1f);
        audioManager.SetMusicVolume(0.01f);
        titleMenu.AcceptSettings();

        Assert.Equal(0.1f, PlayerPrefs.GetFloat("SoundFX Volume"));
        Assert.Equal(0.01f, audioManager.musicSlider.value);
        // After Accept the values stay; music at 0.01 reads as -40 dB, which is 20 × log10(0.01),
        // checked to three decimals.
        audioManager.audioMixer.GetFloat("Music Volume", out musicDecibels);
        Assert.Equal(-40, musicDecibels, 3);
    }

    [Fact]
    public void ALevelButtonShowsItsPreviewAndStartLoadsIt()
    {
        // The level select opens on Small Platform; Ring must swap in the ring's sprite and name,
        // move the selection to Start and play the sound, and Start then loads the scene named
        // Ring.
        var levelSelect = Scenes.LevelSelect();
        Scenes.Run(0.1f);
        var levelText = levelSelect.levelText.GetComponent<TextMeshProUGUI>();
        Assert.Equal("Small Platform", levelText.text);

        levelSelect.Ring();

        Assert.Same(levelSelect.ringPreview.sprite, levelSelect.previewPicture.GetComponent<Image>().sprite);
        Assert.Equal("Ring", levelText.text);
        Assert.Same(levelSelect.startButton, EventSystem.current.currentSelectedGameObject);
        Assert.True(levelSelect.GetComponent<AudioSource>().isPlaying);
        levelSelect.StartButton();
        Assert.Equal(new[] { "Ring" }, loaded);
    }

    [Fact]
    public void TheEndOfGameMenuLoadsEachScene()
    {
        // Lines becomes the current scene and the list is cleared afterwards, so only the menu's
        // own loads count, with PlayAgain expected to reload Lines.
        SceneManager.LoadScene("Lines");
        loaded.Clear();
        var endMenu = new GameObject("Game Finished Menu").AddComponent<GameFinishedMenuScript>();
        endMenu.gameObject.AddComponent<AudioSource>();
        endMenu.eventSystemGameObject = Scenes.Part<EventSystem>("Event System").gameObject;
        Scenes.Fill(endMenu);
        Scenes.Run(0.1f);

        // Selecting another object and running a frame must start the menu sound.
        EventSystem.current.SetSelectedGameObject(new GameObject("Title Button"));
        Engine.RunFrame(0.1f);
        Assert.True(endMenu.GetComponent<AudioSource>().isPlaying);

        // The expected list follows the order of these calls, one scene per button.
        endMenu.PlayAgain();
        endMenu.Customize();
        endMenu.RaceCustomize();
        endMenu.LevelSelect();
        endMenu.Title();
        Assert.Equal(new[] { "Lines", "Bump Boss Setup", "Race Setup", "Bump Boss Level Select", "Title Screen" }, loaded);
    }

    [Fact]
    public void TextAndImagesPulseThePreviewTurnsAndTheCanvasStretches()
    {
        var text = Scenes.Part<TextMeshProUGUI>("Press Start Text");
        text.gameObject.AddComponent<FadeTextMeshInAndOutScript>();
        var image = Scenes.Part<Image>("Logo");
        image.gameObject.AddComponent<FadeUIImageInAndOut>();
        var ball = Scenes.Part<RotateBallRandomlyScript>("Preview Ball");
        var canvas = new GameObject("Canvas");
        Scenes.Part<ScaleSetupUIScript>("Scaler").canvasObject = canvas;
        // The wide width applies only during the run and is then set back to 1920.
        Screen.width = 2520;
        Scenes.Run(0.3f);
        Screen.width = 1920;

        // Both fades are expected at |sin(2t)| + 0.2 for the current time t.
        var alpha = Mathf.Abs(Mathf.Sin(Time.time * 2)) + 0.2f;
        Assert.Equal(alpha, text.color.a, 5);
        Assert.Equal(alpha, image.color.a, 5);
        Assert.Equal(new Vector3(-12, 12, 0), ball.transform.eulerAngles);
        // 2520 / 1920 = 1.3125, the same ratio as (21/9) / (16/9).
        Assert.Equal(21f / 9 / (16f / 9), canvas.transform.localScale.x, 5);
    }
}
