/*
 * Tests the race scripts one at a time: the split-screen camera layout, the start countdown,
 * falling track sections, the follow camera and the per-player camera shutoff. Each test sets
 * public fields by hand, runs frames so the scripts' updates act, and reads back camera rects,
 * rigidbody constraints, text, positions and timers. Section builds a frozen three-piece section
 * whose first piece carries the trigger, and Fallen checks that every piece has been released.
 */
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class RaceTests : EngineTest
{
    /// <summary>
    /// Players 2 and 4, or player 4 alone: cameras of players not playing turn off, and the rest
    /// split the width left to right in player order, so two cameras sit at x 0 and 0.5 with width
    /// 0.5.
    /// </summary>
    [Theory]
    [InlineData(false, true, false, true)]
    [InlineData(false, false, false, true)]
    public void OnlyThePlayingPlayersCamerasShareTheScreenInOrder(params bool[] playing)
    {
        // The saved count matches the number of Playing flags.
        PlayerPrefs.SetInt("NumberOfPlayers", playing.Count(isPlaying => isPlaying));
        for (int player = 1; player <= 4; player++)
        {
            PlayerPrefs.SetString("P" + player, playing[player - 1] ? "Playing" : "Not Playing");
        }
        var cameraSizes = new GameObject("Race Cameras").AddComponent<SetRaceCameraSizes>();
        var cameras = new[] { "P1", "P2", "P3", "P4" }.Select(player => Scenes.Part<Camera>(player + " Camera")).ToArray();
        (cameraSizes.p1Cam, cameraSizes.p2Cam, cameraSizes.p3Cam, cameraSizes.p4Cam) = (cameras[0].gameObject, cameras[1].gameObject, cameras[2].gameObject, cameras[3].gameObject);

        Engine.RunFrame(0.1f);

        var shown = cameras.Where(camera => camera.gameObject.activeSelf).ToArray();
        var width = 1f / shown.Length;
        Assert.Equal(playing, cameras.Select(camera => camera.gameObject.activeSelf));
        // Each shown camera is expected at slot × width with full height; a single camera fills
        // the screen.
        Assert.Equal(shown.Select((camera, slot) => new Rect(slot * width, 0, width, 1)), shown.Select(camera => camera.rect));
    }

    [Fact]
    public void TheCountdownHoldsTheBallsUntilTheStart()
    {
        var countdown = Scenes.Part<StartRaceCountdownScript>("Countdown");
        var sounds = countdown.gameObject.AddComponent<AudioSource>();
        (countdown.start321Sound, countdown.goSound) = (new AudioClip(), new AudioClip());
        var text = Scenes.Part<TextMeshProUGUI>("Start Race Text");
        countdown.startRaceText = text.gameObject;
        var balls = new[] { Scenes.Part<Rigidbody>("Ball 1"), Scenes.Part<Rigidbody>("Ball 2") };
        countdown.players = balls.Select(ball => ball.gameObject).ToArray();
        Engine.RunFrame(0.1f);
        // Before any countdown call, the first frame freezes both balls completely.
        Assert.All(balls, ball => Assert.Equal(RigidbodyConstraints.FreezeAll, ball.constraints));

        countdown.Timer3();
        // Timer3 shows 3 at size 36 in opaque white; one 0.1 s frame later the size is 37 and
        // alpha 0.98.
        Assert.Equal(("3", 36f, new Color(1, 1, 1, 1)), (text.text, text.fontSize, text.color));
        Assert.Same(countdown.start321Sound, sounds.clip);
        Assert.True(sounds.isPlaying);
        Engine.RunFrame(0.1f);
        Assert.Equal(37, text.fontSize);
        Assert.Equal(0.98f, text.color.a, 5);

        countdown.Go();
        Assert.Equal("Go!", text.text);
        Assert.Same(countdown.goSound, sounds.clip);
        // RaceStart clears the text and lifts every constraint, so the balls can move.
        countdown.RaceStart();
        Assert.Equal("", text.text);
        Assert.All(balls, ball => Assert.Equal(RigidbodyConstraints.None, ball.constraints));
    }

    // A section of track: pieces held in place, the first with the trigger that the leader leaves
    private static (TriggerCheckerScript trigger, Rigidbody[] pieces) Section()
    {
        var section = new GameObject("Section");
        var pieces = Enumerable.Range(1, 3).Select(i => Scenes.Part<Rigidbody>("Piece " + i)).ToArray();
        foreach (var piece in pieces)
        {
            piece.transform.SetParent(section.transform);
            (piece.useGravity, piece.isKinematic, piece.constraints) = (false, true, RigidbodyConstraints.FreezeAll);
        }
        var trigger = Scenes.Part<TriggerCheckerScript>("Trigger");
        // The trigger sits under the first piece, and the pieces share the section as parent.
        trigger.transform.SetParent(pieces[0].transform);
        Engine.RunFrame(0.1f);
        return (trigger, pieces);
    }

    /// <summary>
    /// Section set all three of these the other way, so true means every piece was released.
    /// </summary>
    private static bool Fallen(Rigidbody[] pieces) =>
        pieces.All(piece => piece.useGravity && !piece.isKinematic && piece.constraints == RigidbodyConstraints.None);

    [Fact]
    public void TheSectionFallsAfterTheLeaderLeavesIt()
    {
        var (trigger, pieces) = Section();
        var ball = Scenes.Part<Collider>("Ball");
        // An untagged ball leaving starts nothing: 4 s later the section still stands.
        trigger.gameObject.SendMessage("OnTriggerExit", ball);
        Scenes.Run(4);
        Assert.False(Fallen(pieces));

        ball.gameObject.tag = "First Place";
        // Once the ball is tagged, its exit starts the fall; the section still stands after 2.5 s
        // and is down by 3.5 s, bracketing the 3 s wait of a new race.
        trigger.gameObject.SendMessage("OnTriggerExit", ball);
        Scenes.Run(2.5f);
        Assert.False(Fallen(pieces));
        Scenes.Run(1);
        Assert.True(Fallen(pieces));
    }

    [Fact]
    public void TheSectionFallsAnywayAndTheWaitShortensAsTheRaceGoesOn()
    {
        var (trigger, pieces) = Section();
        // With no leader, the section still drops on its own, between 14 and 15.5 s after it is
        // built.
        Scenes.Run(14);
        Assert.False(Fallen(pieces));
        Scenes.Run(1.5f);
        Assert.True(Fallen(pieces));

        // Frames of 50 s and then 60 s must cut timeToFall to 1.5 and then 0.5.
        Engine.RunFrame(50);
        Assert.Equal(1.5f, trigger.timeToFall);
        Engine.RunFrame(60);
        Assert.Equal(0.5f, trigger.timeToFall);

        // Played again, the race starts over with the full wait
        SceneManager.LoadScene("Race Level");
        // A section in the reloaded scene must wait the full 3 s, so the shortened value must not
        // carry over.
        Assert.Equal(3, Section().trigger.timeToFall);
    }

    [Fact]
    public void TheCameraKeepsItsHeightAndDistanceBehindTheBall()
    {
        var ball = new GameObject("Ball");
        ball.transform.position = new Vector3(1, 0, 5);
        var follow = Scenes.Part<CameraFollowScript>("Camera");
        // The camera starts 8 above and 10 behind the ball.
        follow.transform.position = new Vector3(1, 8, -5);
        follow.playerToFollow = ball;
        Engine.RunFrame(0.1f);

        ball.transform.position = new Vector3(4, -2, 20);
        Engine.RunFrame(0.1f);

        // After the ball moves to (4, -2, 20), the camera follows in x and z to keep 10 behind,
        // but stays at height 8 instead of dropping with the ball.
        Assert.Equal(new Vector3(4, 8, 10), follow.transform.position);
    }

    [Theory]
    [InlineData(1)]
    [InlineData(2)]
    [InlineData(3)]
    [InlineData(4)]
    public void APlayersCameraTurnsOffOnceThePlayerHasLost(int n)
    {
        var gameManager = Scenes.Level();
        var ball = new[] { gameManager.p1, gameManager.p2, gameManager.p3, gameManager.p4 }[n - 1];
        var camera = Scenes.Part<Camera>("Camera");
        // The script is found by the name TurnOffPlayer{n}Camera in the assembly of
        // TurnOffPlayer1Camera, and its field player{n}Camera is set by reflection, so one test
        // covers all four.
        var turnOff = ball.AddComponent(typeof(TurnOffPlayer1Camera).Assembly.GetType($"TurnOffPlayer{n}Camera"));
        turnOff.GetType().GetField($"player{n}Camera").SetValue(turnOff, camera.gameObject);
        Scenes.Run(0.2f);
        Assert.True(camera.enabled);

        Scenes.Fall(ball);
        // Only the Camera component's enabled flag is checked.
        Assert.False(camera.enabled);
    }
}
