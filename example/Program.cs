using System;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

// Plays one round of Bump Boss with the game's scripts, doing Unity's part: dotnet run --project example -- 2 4 1
// The players listed join and get ready; in the level all but the last fall off, in the order given
if (args.Length == 0 || args.Any(player => player is not ("1" or "2" or "3" or "4")))
{
    Console.WriteLine("usage: dotnet run --project example -- PLAYER... (players 1 to 4; all but the last fall off, in that order)");
    return 2;
}
SceneManager.sceneLoaded += scene => Console.WriteLine("Scene: " + scene.name);

SceneManager.LoadScene("Bump Boss Setup");
var allPlayersReady = Scenes.BumpBossSetup();
Scenes.Run(0.5f);
foreach (var player in args)
{
    Scenes.Press("P" + player + "Submit");
    Scenes.Press("P" + player + "Pause");
}
if (!allPlayersReady.readySign.activeSelf)
{
    Console.WriteLine("The game needs at least two players.");
    return 1;
}
Scenes.Press("P" + args[0] + "Pause");
Scenes.Run(0.5f);
Console.WriteLine("Playing: " + string.Join(", ", new[] { "P1", "P2", "P3", "P4" }.Where(player => PlayerPrefs.GetString(player) == "Playing")));

var levelSelect = Scenes.LevelSelect();
Scenes.Run(0.1f);
levelSelect.StartButton();

var gameManager = Scenes.Level();
Scenes.Run(0.5f);
var balls = new[] { gameManager.p1, gameManager.p2, gameManager.p3, gameManager.p4 };
foreach (var player in args.SkipLast(1))
{
    Scenes.Fall(balls[int.Parse(player) - 1]);
}
Console.WriteLine(gameManager.winnerText.GetComponent<TextMeshProUGUI>().text);
return 0;
