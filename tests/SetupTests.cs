/*
 * Drives the bump boss setup screen with simulated stick and button input for each player slot,
 * and checks joining, colour choice, readiness, holding cancel to leave, and starting a game. Tilt
 * holds an axis for a span, then rests it 0.3 s, so the next tilt starts from rest. A short run
 * after BumpBossSetup lets the scripts start before any input.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SetupTests : EngineTest
{
    // A stick held over for a while, then let go
    private static void Tilt(string axis, float value, float seconds = 0.1f)
    {
        Input.SetAxis(axis, value);
        Scenes.Run(seconds);
        Input.SetAxis(axis, 0);
        Scenes.Run(0.3f);
    }

    [Theory]
    [InlineData(1)]
    [InlineData(2)]
    [InlineData(3)]
    [InlineData(4)]
    public void APlayerJoinsPicksAnUnlockedColorAndGetsReady(int n)
    {
        var allPlayersReady = Scenes.BumpBossSetup();
        // With dynamic, one test can read fields such as playerActive from any slot's
        // MonoBehaviour without naming its type.
        dynamic player = new[] { allPlayersReady.player1, allPlayersReady.player2, allPlayersReady.player3, allPlayersReady.player4 }[n - 1].GetComponent<MonoBehaviour>();
        Scenes.Run(0.5f);

        Scenes.Press($"P{n}Submit");
        Assert.True(player.playerActive);
        Tilt($"P{n}Vertical", -1);
        Tilt($"P{n}Vertical", -1);
        // After two moves down, right is held 2 s, long enough to run up to the last unlocked
        // colour.
        Tilt($"P{n}Horizontal", 1, 2);
        Scenes.Press($"P{n}Pause");

        // The primary color stops at the highest one unlocked (4 on a first run)
        Assert.True(player.playerReady);
        // The saved index, the preview ball and the colour box must all agree on material 4.
        Assert.Equal(4, PlayerPrefs.GetInt($"P{n}PrimaryColorIndex"));
        Assert.Equal(Scenes.materials[4].color, ((GameObject)player.playerBallPreview).GetComponent<Renderer>().material.color);
        Assert.Equal(Scenes.materials[4].color, ((Image)player.primaryColorBox).color);

        Scenes.Press($"P{n}Cancel");
        Assert.False(player.playerReady);
        // Back to choosing, the primary skin is the row selected again
        Tilt($"P{n}Horizontal", 1);
        // One tilt right moves the primary skin from 0 to 1 and leaves the secondary at 0.
        Assert.Equal(1, player.primarySkinIndex);
        Assert.Equal(0, player.secondarySkinIndex);

        // The buttons change the preview's own material, never the array's
        var colors = Scenes.materials.Select(material => material.color).ToArray();
        // Decrease then Increase comes back to index 4.
        player.PrimaryColorIndexDecrease();
        player.PrimaryColorIndexIncrease();
        Assert.Equal(colors, Scenes.materials.Select(material => material.color));
        Assert.Equal(Scenes.materials[4].color, ((GameObject)player.playerBallPreview).GetComponent<Renderer>().material.color);
    }

    [Fact]
    public void HoldingCancelBeforeJoiningGoesBackToTheTitle()
    {
        // ring is the fill image for the hold-to-leave gesture.
        var ring = Scenes.BumpBossSetup().player1.GetComponent<Player1SelectionScript>().holdBToGoBack;
        Scenes.Run(0.5f);

        Input.SetButton("P1Cancel", true);
        Scenes.Run(1);
        Input.SetButton("P1Cancel", false);
        // Letting go after a 1 s hold leaves nothing loaded and empties the ring, while a 2.5 s
        // hold loads the title, so the hold needed lies between the two.
        Engine.RunFrame(0.1f);
        Assert.Equal(0, ring.fillAmount);
        Assert.Empty(loaded);

        Input.SetButton("P1Cancel", true);
        Scenes.Run(2.5f);
        Assert.Equal(new[] { "Title Screen" }, loaded);
    }

    [Fact]
    public void TwoReadyPlayersStartTheGameHalfASecondAfterPause()
    {
        var allPlayersReady = Scenes.BumpBossSetup();
        Scenes.Run(0.5f);
        Scenes.Press("P1Submit");
        Scenes.Press("P1Pause");
        // One ready player is not enough; the sign shows only once a second player is ready.
        Assert.False(allPlayersReady.readySign.activeSelf);
        Scenes.Press("P3Submit");
        Scenes.Press("P3Pause");
        Assert.True(allPlayersReady.readySign.activeSelf);

        // While a player who joined is still choosing, no sign
        Scenes.Press("P2Submit");
        Assert.False(allPlayersReady.readySign.activeSelf);
        // Once player 2 cancels out, the sign shows again.
        Scenes.Press("P2Cancel");
        Assert.True(allPlayersReady.readySign.activeSelf);

        // Nothing is loaded straight after Pause; level select is loaded after 0.4 s more.
        Scenes.Press("P3Pause");
        Assert.Empty(loaded);
        Scenes.Run(0.4f);
        Assert.Equal(new[] { "Bump Boss Level Select" }, loaded);
        Assert.Equal(2, PlayerPrefs.GetInt("NumberOfPlayers"));
        // Only the two ready players are saved as Playing and counted, while player 2, who joined
        // and then cancelled, is not.
        Assert.Equal(new[] { "Playing", "Not Playing", "Playing", "Not Playing" }, new[] { "P1", "P2", "P3", "P4" }.Select(p => PlayerPrefs.GetString(p)));
    }
}
