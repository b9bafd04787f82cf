using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

// Builds the scenes that the scripts load, as Unity would from the game's scene files; the art is blank placeholders
public static class Scenes
{
    public static readonly Material[] materials = Enumerable.Range(0, 8).Select(i => new Material { color = new Color(i / 7f, 0.5f, 1 - i / 7f, 1) }).ToArray();
    public static readonly Mesh[] skins = Enumerable.Range(0, 5).Select(i => new Mesh()).ToArray();

    // Runs frames of a tenth of a second for the time given
    public static void Run(float seconds)
    {
        for (float time = 0; time < seconds; time += 0.1f)
        {
            Engine.RunFrame(0.1f);
        }
    }

    // A player presses a button for a frame, lets go and waits longer than the setup's time between inputs
    public static void Press(string button)
    {
        Input.SetButton(button, true);
        Engine.RunFrame(0.1f);
        Input.SetButton(button, false);
        Run(0.3f);
    }

    // Pushed off the platform, a ball falls below it, as Unity's physics would have it
    public static void Fall(GameObject ball)
    {
        ball.transform.position = new Vector3(0, -10, 0);
        Run(0.3f);
    }

    // "Bump Boss Setup": each player's selection panel, and the script that starts the game once they are ready
    public static AllPlayersReadyScript BumpBossSetup()
    {
        var saveDataManager = new GameObject("Save Data Manager");
        saveDataManager.AddComponent<UnlockSaveManager>();

        var allPlayersReady = new GameObject("All Players Ready").AddComponent<AllPlayersReadyScript>();
        allPlayersReady.player1 = Selection<Player1SelectionScript>(saveDataManager);
        allPlayersReady.player2 = Selection<Player2SelectionScript>(saveDataManager);
        allPlayersReady.player3 = Selection<Player3SelectionScript>(saveDataManager);
        allPlayersReady.player4 = Selection<Player4SelectionScript>(saveDataManager);
        allPlayersReady.readySign = new GameObject("Ready Sign");
        allPlayersReady.readySign.SetActive(false);
        allPlayersReady.newScene = "Bump Boss Level Select";
        return allPlayersReady;
    }

    private static GameObject Selection<T>(GameObject saveDataManager) where T : Component
    {
        dynamic selection = new GameObject(typeof(T).Name).AddComponent<T>();
        selection.playerBallPreview = Ball("Ball Preview");
        selection.playerBallStripePreview = Ball("Stripe Preview");
        selection.secondarySkinText = Part<TextMeshProUGUI>("Secondary Skin Text").gameObject;
        selection.materials = materials;
        selection.primarySkins = skins;
        selection.secondarySkins = skins;
        selection.timeBetweenInputs = 0.2f;
        selection.saveDataManager = saveDataManager;
        Fill(selection);
        return selection.gameObject;
    }

    // "Bump Boss Level Select", its first level chosen
    public static LevelSelectScript LevelSelect()
    {
        var levelSelect = new GameObject("Level Select").AddComponent<LevelSelectScript>();
        levelSelect.gameObject.AddComponent<AudioSource>();
        levelSelect.eventSystemGameObject = Part<EventSystem>("Event System").gameObject;
        levelSelect.eventSystemGameObject.GetComponent<EventSystem>().firstSelectedGameObject = new GameObject("Small Platform Button");
        levelSelect.previewPicture = Part<Image>("Preview Picture").gameObject;
        levelSelect.levelText = Part<TextMeshProUGUI>("Level Text").gameObject;
        levelSelect.firstLevelName = "Small Platform";
        Fill(levelSelect);
        return levelSelect;
    }

    // A Bump Boss level: the game manager with its unlocks, and the four balls
    public static GameManagerScript Level()
    {
        var gameManager = new GameObject("Game Manager").AddComponent<GameManagerScript>();
        var unlocks = gameManager.gameObject.AddComponent<UnlockSaveManager>();
        unlocks.primarySkinArrayLength = unlocks.secondarySkinArrayLength = skins.Length;
        unlocks.primaryColorArrayLength = unlocks.secondaryColorArrayLength = materials.Length;
        unlocks.gamesToNextUnlock = 3;
        unlocks.unlockText = Part<TextMeshProUGUI>("Unlock Text").gameObject;
        unlocks.winnerText = gameManager.winnerText = Part<TextMeshProUGUI>("Winner Text").gameObject;
        unlocks.eventSystem = gameManager.eventSystem = Part<EventSystem>("Event System").gameObject;
        Fill(unlocks);
        unlocks.unlockPanel.SetActive(false);
        unlocks.winnerText.SetActive(false);

        gameManager.p1 = Player<Player1Controller>("1");
        gameManager.p2 = Player<Player2Controller>("2");
        gameManager.p3 = Player<Player3Controller>("3");
        gameManager.p4 = Player<Player4Controller>("4");
        Fill(gameManager);
        return gameManager;
    }

    private static GameObject Player<T>(string playerValue) where T : Player1Controller
    {
        var ball = Ball("Player " + playerValue);
        Ball("Stripe").transform.SetParent(ball.transform);
        ball.AddComponent<Rigidbody>();
        var controller = ball.AddComponent<T>();
        controller.playerValue = playerValue;
        controller.speed = 10;
        controller.fallHeight = -5;
        controller.materials = materials;
        controller.primarySkins = controller.secondarySkins = skins;
        return ball;
    }

    public static GameObject Ball(string name)
    {
        var ball = new GameObject(name);
        ball.AddComponent<MeshFilter>();
        ball.AddComponent<MeshRenderer>().material = materials[0];
        return ball;
    }

    public static T Part<T>(string name) where T : Component => new GameObject(name).AddComponent<T>();

    // Gives each of a script's parts that is still missing a blank one of its own: an object, or a UI part with a blank sprite
    public static void Fill(Component script)
    {
        foreach (var field in script.GetType().GetFields().Where(field => field.GetValue(script) == null))
        {
            if (field.FieldType == typeof(GameObject))
            {
                field.SetValue(script, new GameObject(field.Name));
            }
            else if (typeof(Component).IsAssignableFrom(field.FieldType))
            {
                var part = new GameObject(field.Name).AddComponent(field.FieldType);
                if (part is Image image)
                {
                    image.sprite = new Sprite();
                }
                field.SetValue(script, part);
            }
        }
    }
}
