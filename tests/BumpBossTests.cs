/*
 * Plays levels built by Scenes on the stub engine and checks the game's scripts from outside: who
 * wins, how a ball looks and moves, and what the unlock save holds. Each test sets PlayerPrefs or
 * the save file, builds a level with Scenes.Level, runs a frame so Start reads those settings,
 * then drops balls with Scenes.Fall and reads fields, the winner text and the JSON in
 * UnlockData.dat. Match is the two-player game the unlock tests repeat to count games.
 */
using System.IO;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class BumpBossTests : EngineTest
{
    private static string SaveFile => Application.persistentDataPath + "/UnlockData.dat";

    // A two-player match on a new level, which player 2 wins
    private static GameManagerScript Match()
    {
        // Loading a scene ends the last match's objects and resets the time since load, so
        // repeated calls leave no earlier game manager running beside the new one.
        SceneManager.LoadScene("Small Platform");
        PlayerPrefs.SetInt("NumberOfPlayers", 2);
        PlayerPrefs.SetString("P3", "Not Playing");
        PlayerPrefs.SetString("P4", "Not Playing");
        var gameManager = Scenes.Level();
        // One frame so Awake and Start run before the fall; Fall then puts P1 at y -10, below the
        // fall height of -5.
        Scenes.Run(0.1f);
        Scenes.Fall(gameManager.p1);
        return gameManager;
    }

    [Fact]
    public void TheLastBallOnThePlatformWinsInItsColors()
    {
        PlayerPrefs.SetInt("NumberOfPlayers", 3);
        PlayerPrefs.SetString("P4", "Not Playing");
        PlayerPrefs.SetInt("P3PrimaryColorIndex", 5);
        PlayerPrefs.SetInt("P3SecondaryColorIndex", 2);
        var gameManager = Scenes.Level();
        Scenes.Run(0.3f);

        Scenes.Fall(gameManager.p2);
        Scenes.Fall(gameManager.p1);

        var winnerText = gameManager.winnerText.GetComponent<TextMeshProUGUI>();
        Assert.Equal("Player 3 wins!", winnerText.text);
        Assert.Equal(Scenes.materials[5].color, winnerText.faceColor);
        Assert.Equal(Scenes.materials[2].color, winnerText.outlineColor);
        Assert.False(gameManager.p4.activeSelf);
        Assert.False(gameManager.p4UI.activeSelf);
        Assert.Contains("\"numberOfGamesPlayed\":1", File.ReadAllText(SaveFile));
    }

    [Theory]
    [InlineData("Not Playing", "4", "Player 2 wins!")]
    [InlineData("Playing", "142", "Player 3 wins!")]
    public void WithTwoOrFourPlayersTheOneLeftWins(string p1AndP3, string falls, string winner)
    {
        PlayerPrefs.SetInt("NumberOfPlayers", p1AndP3 == "Playing" ? 4 : 2);
        PlayerPrefs.SetString("P1", p1AndP3);
        PlayerPrefs.SetString("P3", p1AndP3);
        var gameManager = Scenes.Level();
        var balls = new[] { gameManager.p1, gameManager.p2, gameManager.p3, gameManager.p4 };
        Scenes.Run(0.1f);

        foreach (var player in falls)
        {
            // Checked before each fall, so no winner may be named while two or more balls remain.
            Assert.Equal("", gameManager.winner);
            // The digit minus '1' gives the array index, e.g. '4' gives 3, P4's ball.
            Scenes.Fall(balls[player - '1']);
        }

        Assert.Equal(winner, gameManager.winnerText.GetComponent<TextMeshProUGUI>().text);
    }

    [Fact]
    public void ABallWearsItsPlayersLookIsPushedByItsOwnAxesAndLosesOffThePlatform()
    {
        PlayerPrefs.SetInt("P2PrimarySkinIndex", 3);
        PlayerPrefs.SetInt("P2PrimaryColorIndex", 6);
        PlayerPrefs.SetInt("P2SecondaryColorIndex", 1);
        // P2's secondary skin stays 0, which hides its stripe, while P1's 2 shows it; both are
        // checked below.
        PlayerPrefs.SetInt("P1SecondarySkinIndex", 2);
        var gameManager = Scenes.Level();
        Scenes.Run(0.1f);

        var ball = gameManager.p2;
        var stripe = ball.transform.GetChild(0).gameObject;
        Assert.Same(Scenes.skins[3], ball.GetComponent<MeshFilter>().mesh);
        // Colors are compared, not materials, since reading Renderer.material in the stub returns
        // the renderer's own copy.
        Assert.Equal(Scenes.materials[6].color, ball.GetComponent<Renderer>().material.color);
        Assert.Same(Scenes.skins[0], stripe.GetComponent<MeshFilter>().mesh);
        Assert.Equal(Scenes.materials[1].color, stripe.GetComponent<Renderer>().material.color);
        Assert.False(stripe.GetComponent<MeshRenderer>().enabled);
        Assert.True(gameManager.p1.transform.GetChild(0).GetComponent<MeshRenderer>().enabled);

        Input.SetAxis("P2Horizontal", 1);
        // Axis 1 times speed 10 times a 0.1 s frame adds 1 to the x velocity each frame; with no
        // gravity in the stub, y stays 0, above -5, so the ball hasn't lost.
        Scenes.Run(1);
        Assert.True(ball.transform.position.x > 0);
        Assert.Equal(0, gameManager.p1.transform.position.x);
        Assert.False(ball.GetComponent<Player2Controller>().lost);

        Scenes.Fall(ball);
        Assert.True(ball.GetComponent<Player2Controller>().lost);
    }

    [Fact]
    public void EveryFewGamesOneMoreSkinOrColorUnlocks()
    {
        var unlocks = Match().GetComponent<UnlockSaveManager>();
        // After one match the save holds the starting maxima 2, 2, 4, 4 and one game; Scenes.Level
        // sets gamesToNextUnlock to 3, so the third match is due an unlock.
        Assert.Equal("{\"primarySkinIndexMax\":2,\"secondarySkinIndexMax\":2,\"primaryColorIndexMax\":4,\"secondaryColorIndexMax\":4,\"numberOfGamesPlayed\":1}", File.ReadAllText(SaveFile));
        Match();
        var gameManager = Match();
        unlocks = gameManager.GetComponent<UnlockSaveManager>();

        // Subtracting the starting maxima leaves each one's rise; exactly one may have risen, and
        // by 1, whichever it was.
        var risen = new[] { ("Primary Skin", unlocks.maxPrimarySkins - 2), ("Secondary Skin", unlocks.maxSecondarySkins - 2), ("Primary Color", unlocks.maxPrimaryColors - 4), ("Secondary Color", unlocks.maxSecondaryColors - 4) }
            .Single(unlock => unlock.Item2 != 0);
        Assert.Equal(1, risen.Item2);
        Assert.True(unlocks.unlockPanel.activeSelf);
        Assert.Equal($"You unlocked a new\n{risen.Item1}!", unlocks.unlockText.GetComponent<TextMeshProUGUI>().text);
        Assert.False(gameManager.winnerText.activeSelf);

        unlocks.CloseUnlockPanel();
        Assert.True(gameManager.winnerText.activeSelf);

        SceneManager.LoadScene("Small Platform");
        var reloaded = Scenes.Level().GetComponent<UnlockSaveManager>();
        Engine.RunFrame(0.1f);
        Assert.Equal(new[] { unlocks.maxPrimarySkins, unlocks.maxSecondarySkins, unlocks.maxPrimaryColors, unlocks.maxSecondaryColors },
            new[] { reloaded.maxPrimarySkins, reloaded.maxSecondarySkins, reloaded.maxPrimaryColors, reloaded.maxSecondaryColors });
    }

    [Theory]
    [InlineData(3, 4, "You unlocked a new\nSecondary Color!")]
    [InlineData(7, 7, "")]
    public void UnlocksGoOnlyWhereTheArraysHaveMore(int secondaryColorsBefore, int secondaryColorsAfter, string unlockText)
    {
        // Two games played makes this match the third; skins at 4 and primary colors at 7 are
        // already the top indices of five skins and eight materials, so only the secondary color
        // can rise: 3 goes to 4 with its message, 7 stays and no panel appears.
        File.WriteAllText(SaveFile, "{\"primarySkinIndexMax\":4,\"secondarySkinIndexMax\":4,\"primaryColorIndexMax\":7,\"secondaryColorIndexMax\":" + secondaryColorsBefore + ",\"numberOfGamesPlayed\":2}");

        var gameManager = Match();
        var unlocks = gameManager.GetComponent<UnlockSaveManager>();

        Assert.Equal(unlockText == "", gameManager.winnerText.activeSelf);
        // Either way the count of games starts over at 0.
        Assert.Contains("\"numberOfGamesPlayed\":0", File.ReadAllText(SaveFile));
        Assert.Equal(new[] { 4, 4, 7, secondaryColorsAfter }, new[] { unlocks.maxPrimarySkins, unlocks.maxSecondarySkins, unlocks.maxPrimaryColors, unlocks.maxSecondaryColors });
        Assert.Equal(unlockText != "", unlocks.unlockPanel.activeSelf);
        Assert.Equal(unlockText, unlocks.unlockText.GetComponent<TextMeshProUGUI>().text);
    }
}
