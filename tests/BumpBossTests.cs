using System.IO;
using TMPro;
using UnityEngine;
using Xunit;

public class BumpBossTests : EngineTest
{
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
        Assert.Contains("\"numberOfGamesPlayed\":1", File.ReadAllText(Application.persistentDataPath + "/UnlockData.dat"));
    }
}
