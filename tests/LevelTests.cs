/*
 * Runs the whole level built by Level.Build through scripted input steps and checks what can be
 * observed: platform tilt, the camera and hand limits, grabbing and dropping boxes, the win
 * sequence, scene loading and the UI panels and indicators. Each test rebuilds the scene through
 * Play.Scene, advances frames with Program.Step or Play.Lines, then reads transforms, components
 * and the global game state. A win is forced either directly through GameStateManager or by
 * replaying Play.ToWin.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

public class LevelTests
{
    [Fact]
    public void PlatformTiltsWithTheStickThenLevelsAndSpinsAtWin()
    {
        Scene(Level.Build);
        Transform plateform = Find("Plateform").transform;
        Program.Step("50 p2H");
        // An up.x between 0.3 and 0.45 is a tilt of about 17 to 27 degrees toward x, and up.z held
        // at 0 to three places means no tilt toward z.
        Assert.InRange(plateform.up.x, 0.3f, 0.45f);
        Assert.Equal(0f, plateform.up.z, 3);

        GameStateManager.getInstance().setGameState(GameStateManager.GameState.WIN);
        Program.Step("200 p2H");
        // After WIN the platform must come back level to within 0.002 of world up, and a yaw
        // between 1 and 80 degrees shows it has started to spin without turning far.
        Assert.True(Vector3.Distance(plateform.up, Vector3.up) <= 0.002f);
        Assert.InRange(plateform.rotation.eulerAngles.y, 1f, 80f);
    }

    [Fact]
    public void CameraMovesInsideItsLimitsAndGlidesToItsEndPoseAtWin()
    {
        Scene(Level.Build);
        Transform camera = Find("Main Camera").transform;
        Program.Step("20 p2HR p2VR=-1 p2BR");
        // The three targets are the corners the camera is held to: x from -3 to 3, y from 2 to 8,
        // z from -14 to -6. Running 100 more frames past the first corner still ends on a limit.
        Near(new Vector3(2, 6, -8), camera.position);
        Program.Step("100 p2HR p2VR=-1 p2BR");
        Near(new Vector3(3, 8, -6), camera.position);
        Program.Step("200 p2HR=-1 p2VR p2BL");
        Near(new Vector3(-3, 2, -14), camera.position);

        GameStateManager.getInstance().setGameState(GameStateManager.GameState.WIN);
        Program.Step("100 p2HR");
        // Near allows only 0.01, so after 100 frames the glide must have settled on Camera End.
        Near(Find("Camera End").transform.position, camera.position);
    }

    [Fact]
    public void HandMovesInsideItsLimitsAndYResetsItOnlyInTheGrabZone()
    {
        Scene(Level.Build);
        Transform hand = Cursor.INSTANCE.transform;
        Lines("5 p1VR=-1", "p1Y");
        // After five frames the hand sits at y 3.5, and pressing Y there leaves it in place.
        Near(new Vector3(0, 3.5f, 0), hand.localPosition);
        Lines("40 p1H", "p1Y");
        // After 40 frames of movement in x the hand is in the grab zone, so Y resets it to (0, 3,
        // 0).
        Near(new Vector3(0, 3, 0), hand.localPosition);
        Program.Step("200 p1H p1V=-1 p1VR=-1");
        // Long runs pin the hand to its box: x and z within 4.5 either way, y from -1 to 10.
        Near(new Vector3(4.5f, 10, 4.5f), hand.localPosition);
        Program.Step("200 p1HR=-1 p1V p1VR");
        Near(new Vector3(-4.5f, -1, -4.5f), hand.localPosition);
    }

    [Fact]
    public void HandGrabsInTheZoneAfterTheDelayCarriesDropsAndWaitsForTheFreeze()
    {
        Scene(Level.Build);
        Totem.sBlocsDropped = 0;
        Transform hand = Cursor.INSTANCE.transform, point = Find("Hand Point").transform;
        hand.localPosition = new Vector3(4, 3, 0);
        // Three held frames are not enough; the box appears on the fourth.
        Program.Step("3 p1BR");
        Assert.Empty(Boxes());
        Program.Step("p1BR");
        Totem box = Assert.Single(Boxes());
        Assert.True(hand.GetComponent<AudioSource>().isPlaying);

        // While BR stays held the box is carried kinematic at Hand Point; releasing it on the next
        // frame drops it onto the platform, counts it and hands it back to physics.
        Program.Step("40 p1H=-1 p1BR p2H");
        Assert.True(box.GetComponent<Rigidbody>().isKinematic);
        Near(point.position, box.transform.position);
        Program.Step("1");
        Assert.Equal(1, Totem.sBlocsDropped);
        Assert.Same(Find("Plateform").transform, box.transform.parent);
        Near(point.position, box.transform.position);
        Assert.False(box.GetComponent<Rigidbody>().isKinematic);

        hand.localPosition = new Vector3(4, 3, 0);
        // A new grab is refused until the dropped box has frozen; once it rests frozen between y
        // 0.25 and 1, the held BR yields the second box.
        Program.Step("10 p1BR");
        Assert.Single(Boxes());
        Program.Step("30 p1BR");
        Assert.True(box.mFreezed && box.GetComponent<Rigidbody>().isKinematic);
        Assert.InRange(box.transform.position.y, 0.25f, 1f);
        Assert.Equal(2, Boxes().Count);

        // Out of the zone, no grab: the hand enters the zone, leaves it, then holds BR.
        Lines("40 p1H=-1 p1BR", "30");
        hand.localPosition = new Vector3(4, 3, 0);
        Program.Step("1");
        hand.localPosition = new Vector3(0, 3, 0);
        Program.Step("20 p1BR");
        Assert.Equal(2, Boxes().Count);
    }

    [Fact]
    public void FrozenBoxInTheWinZoneWinsWithScoreSoundHandAndDome()
    {
        Scene(Level.Build);
        Totem.sBlocsDropped = 0;
        // Every step but the last keeps the game RUNNING, so the final 30 frames are what bring
        // the win.
        Lines(Play.ToWin[..^1]);
        Assert.Equal(GameStateManager.GameState.RUNNING, GameStateManager.getInstance().getGameState());
        string screen = Program.Step(Play.ToWin[^1]);
        Assert.Equal(GameStateManager.GameState.WIN, GameStateManager.getInstance().getGameState());
        // The returned screen text carries the score of three used boxes.
        Assert.Contains("text \"Used box count : 3\"", screen);
        Assert.True(Find("Game State").GetComponent<AudioSource>().isPlaying);

        Transform hand = Cursor.INSTANCE.transform, end = Find("Hand End").transform;
        float distance = Vector3.Distance(hand.position, end.position);
        Program.Step("100");
        // Halving the distance to Hand End within 100 frames shows the hand gliding there, and a
        // dome yaw of 1 to 3 degrees shows it has begun turning.
        Assert.True(Vector3.Distance(hand.position, end.position) < distance / 2);
        Assert.InRange(Find("Dome").transform.rotation.eulerAngles.y, 1f, 3f);
    }

    [Fact]
    public void StartAtWinFadesInTheLoadPanelAndLoadsTheNextLevelThenWrapsToTheFirst()
    {
        Scene(Level.Build);
        // START while the game is running loads nothing, so 70 frames later the scene is still 0.
        Assert.StartsWith("scene 0", Lines("p0START", "70"));
        Lines(Play.ToWin);
        Program.Step("p0START");
        // At WIN, START shows the load panel; the load lands between 60 and 70 frames later and
        // the new scene starts RUNNING.
        Assert.True(Find("Load Panel").GetComponent<Image>().enabled);
        Assert.StartsWith("scene 0", Program.Step("60"));
        Assert.StartsWith("scene 1 frame", Program.Step("10"));
        Assert.Equal(GameStateManager.GameState.RUNNING, GameStateManager.getInstance().getGameState());

        Lines(Play.ToWin);
        // Play.Scene registered only two scenes, so winning scene 1 and pressing START wraps back
        // to scene 0.
        Assert.StartsWith("scene 0 frame", Lines("p0START", "70"));
    }

    [Fact]
    public void FadePanelCoversTheLevelThenFadesAfterASecondAndDeactivates()
    {
        Scene(Level.Build);
        Image panel = Find("Fade Panel").GetComponent<Image>();
        Program.Step("45");
        // The panel is still fully opaque at frame 45, mostly faded by frame 100 and deactivated
        // by frame 130.
        Assert.Equal(1f, panel.color.a);
        Program.Step("55");
        Assert.InRange(panel.color.a, 0.2f, 0.3f);
        Program.Step("30");
        Assert.False(panel.gameObject.activeSelf);
    }

    [Fact]
    public void TiltIndicatorFollowsThePlatformAndTheBonusMarkerStaysInItsQuarter()
    {
        Scene(Level.Build);
        Program.Step("50 p2H p2V");
        Vector3 up = Find("Plateform").transform.up;
        var dot = (RectTransform)Find("Tilt Dot").transform;
        // The dot maps an up component in [-0.5, 0.5] onto an anchor in [0, 1]; for example up.x
        // of 0.4 gives (0.4 / 0.5 + 1) / 2 = 0.9.
        Assert.Equal((up.x / 0.5f + 1) / 2, dot.anchorMax.x, 4);
        Assert.Equal((up.z / 0.5f + 1) / 2, dot.anchorMin.y, 4);
        // For this input the dot must lie in the right, lower part of the indicator.
        Assert.True(dot.anchorMin.x > 0.7f && dot.anchorMax.y < 0.3f);

        var bonus = (RectTransform)Find("Bonus Dot").transform;
        // The bonus marker's anchors must stay in the upper-right quarter, from 0.5 to 1 on both
        // axes.
        Assert.InRange(bonus.anchorMin.x, 0.5f, 1f);
        Assert.InRange(bonus.anchorMax.y, 0.5f, 1f);
    }
}
