/*
 * Tests single components in small scenes built inline rather than in the full level, driving them
 * with Engine.Run frames or Program.Step input and checking the values each should reach. Add
 * creates a named object at a position carrying one component, Play.State supplies the game-state
 * object where a component needs it, and Listener counts game-state callbacks to test
 * registration.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;
using Xunit;
using static Play;

public class ScriptTests
{
    private class Listener : CustomGameObject
    {
        public int mHeard;

        public override void OnGameStateChange(GameStateManager.GameState previousState, GameStateManager.GameState currentState)
        {
            mHeard++;
        }
    }

    private static T Add<T>(string name, Vector3 position) where T : Component
    {
        var made = new GameObject(name);
        made.transform.position = position;
        return made.AddComponent<T>();
    }

    [Fact]
    public void PhysicsTiltTurnsThePlatformFromTheRightStickAndNothingMovesAtWin()
    {
        // Build assigns to these captured locals, so after each Scene(Build) they point at the
        // freshly built objects.
        PlateformController plateform = null;
        GameStateManager state = null;
        void Build()
        {
            state = State();
            plateform = Add<Rigidbody>("Plateform", Vector3.zero).gameObject.AddComponent<PlateformController>();
            // Gravity is off so any rotation comes from the controller alone.
            plateform.GetComponent<Rigidbody>().useGravity = false;
            plateform.mMaxAngularVelocity = 1f;
            plateform.mLerpSpeed = 5f;
        }
        Scene(Build);
        Program.Step("20 p2HR");
        Assert.True(plateform.GetComponent<Rigidbody>().angularVelocity.z < 0);
        // A negative z rotation reads back between 300 and 359.9 because Euler angles wrap into
        // [0, 360).
        Assert.InRange(plateform.transform.rotation.eulerAngles.z, 300f, 359.9f);

        // Rebuilding first gives a level platform before WIN is set, so identity means nothing
        // moved.
        Scene(Build);
        state.setGameState(GameStateManager.GameState.WIN);
        Program.Step("20 p2HR");
        Assert.Equal(Quaternion.identity, plateform.transform.rotation);
    }

    [Fact]
    public void CameraShakeStaysWithinItsMagnitudeThenRestoresThePosition()
    {
        Scene(() => Add<CameraShake>("Camera", new Vector3(1, 2, 3)).mDuration = 0.2f);
        CameraShake shake = CameraShake.INSTANCE;
        shake.mMagnitude = 0.5f;
        // GoShake moves the camera at once: x and y stay within 0.5 of rest and z is untouched;
        // ten frames later it is back at rest.
        shake.GoShake();
        Vector3 shaken = shake.transform.localPosition;
        Assert.NotEqual(new Vector3(1, 2, 3), shaken);
        Assert.True(Mathf.Abs(shaken.x - 1) <= 0.5f && Mathf.Abs(shaken.y - 2) <= 0.5f && shaken.z == 3);
        Engine.Run(10);
        Assert.Equal(new Vector3(1, 2, 3), shake.transform.localPosition);
    }

    [Fact]
    public void AberrationStartsAt30AndFalls50ASecondToItsFloor()
    {
        VignetteAndChromaticAberration effect = null;
        Scene(() =>
        {
            effect = Add<VignetteAndChromaticAberration>("Main Camera", Vector3.zero);
            effect.gameObject.tag = "MainCamera";
            effect.gameObject.AddComponent<Camera>();
            effect.gameObject.AddComponent<AberrationEffect>();
        });
        // One frame lowers the value from 30 to 29; 30 more would reach -1, so reading exactly 1
        // shows it is held at a floor of 1.
        Engine.Run(1);
        Assert.Equal(29f, effect.chromaticAberration, 3);
        Engine.Run(30);
        Assert.Equal(1f, effect.chromaticAberration);
    }

    [Fact]
    public void ConfirmTextDriftsFadesNearItsEndAndDestroysItself()
    {
        ConfirmText confirm = null;
        Scene(() =>
        {
            confirm = Add<TextMesh>("Confirm", Vector3.zero).gameObject.AddComponent<ConfirmText>();
            confirm.mStartOffset = new Vector3(0, 1, 0);
            confirm.mPosOffset = new Vector3(0, 2, 0);
            confirm.mPosLerpSpeed = 5f;
            confirm.mFadeSpeed = 5f;
        });
        // Five frames carry the text from the start offset toward the 2 offset while still opaque;
        // by 25 frames it is partly faded, and by 125 it is destroyed, which the test detects by
        // comparing with null.
        Engine.Run(5);
        Assert.InRange(confirm.transform.position.y, 1.5f, 2.5f);
        Assert.Equal(1f, confirm.mText.color.a);
        Engine.Run(20);
        Assert.InRange(confirm.mText.color.a, 0.02f, 0.9f);
        Engine.Run(100);
        Assert.True(confirm == null);
    }

    [Fact]
    public void PulsingTextTurnsAtBothLimits()
    {
        Text text = null;
        Scene(() =>
        {
            text = Add<Text>("Press Start", Vector3.zero);
            text.gameObject.AddComponent<FluctuateColor>().mSpeed = 5f;
        });
        // The eighth frame lands exactly on 0.25, eight more land on 1, and the next frame goes
        // back down to 0.9, so alpha is clamped at both limits and reverses at the top.
        Engine.Run(8);
        Assert.Equal(0.25f, text.color.a);
        Engine.Run(8);
        Assert.Equal(1f, text.color.a);
        Engine.Run(1);
        Assert.Equal(0.9f, text.color.a, 3);
    }

    [Fact]
    public void GhostColumnStretchesToTheGroundOr50AndScrollsItsTexture()
    {
        var material = new Material();
        GameObject ground = null, ghost = null;
        Scene(() =>
        {
            ground = Add<BoxCollider>("Ground", Vector3.zero).gameObject;
            ground.transform.localScale = new Vector3(10, 1, 10);
            Transform box = Add<BoxCollider>("Box", new Vector3(0, 3, 0)).transform;
            ghost = new GameObject("Ghost");
            ghost.transform.SetParent(box);
            ghost.transform.localPosition = Vector3.zero;
            Level.Set(ghost.AddComponent<Ghost>(), "_GhostMat", material);
        });
        // The box sits at y 3 and the unit ground collider's top at 0.5, so the column spans 2.5;
        // the texture scale follows it and the offset moves 0.02 a frame.
        Engine.Run(2);
        Assert.Equal(2.5f, ghost.transform.localScale.y, 4);
        Assert.Equal(2.5f, material.GetTextureScale("_MainTex").y, 4);
        Assert.Equal(0.04f, material.GetTextureOffset("_MainTex").y, 4);

        // With the ground inactive nothing is hit and the length falls back to 50; 52 frames at
        // 0.02 make 1.04, and the expected 0.04 shows whole units are dropped.
        ground.SetActive(false);
        Engine.Run(50);
        Assert.Equal(50f, ghost.transform.localScale.y);
        Assert.Equal(0.04f, material.GetTextureOffset("_MainTex").y, 3);
    }

    [Fact]
    public void ScaleDownSnapsToZeroOnceAnAxisWouldTurnNegative()
    {
        ScaleDown shrink = null;
        Scene(() => shrink = Add<ScaleDown>("Shrink", Vector3.zero));
        // One frame removes 0.06 per axis; on frame 17 the total of 1.02 would pass zero, so the
        // scale snaps to exactly zero.
        Engine.Run(1);
        Assert.Equal(0.94f, shrink.transform.localScale.x, 4);
        Engine.Run(16);
        Assert.Equal(Vector3.zero, shrink.transform.localScale);
    }

    [Fact]
    public void DestroyAfterTimeDestroysItsObjectWhenTheTimeIsUp()
    {
        DestroyAfterTime timer = null;
        Scene(() => (timer = Add<DestroyAfterTime>("Timer", Vector3.zero)).mTimeBeforeDestroy = 0.1f);
        // Still alive after four frames, gone after six.
        Engine.Run(4);
        Assert.True(timer != null);
        Engine.Run(2);
        Assert.True(timer == null);
    }

    [Fact]
    public void RotateDomeTurnsAtItsSpeed()
    {
        RotateDome dome = null;
        Scene(() => (dome = Add<RotateDome>("Dome", Vector3.zero)).mRotateSpeed = new Vector3(0, 10, 0));
        Engine.Run(50);
        // Fifty frames at this speed give a yaw of 10 degrees.
        Assert.Equal(10f, dome.transform.rotation.eulerAngles.y, 2);
    }

    [Fact]
    public void CustomTransformKeepsOnlyThePlatformsYaw()
    {
        Transform follower = null;
        Scene(() =>
        {
            Transform plateform = new GameObject("Plateform").transform;
            plateform.rotation = Quaternion.Euler(new Vector3(20, 30, 10));
            follower = Add<CustomTransform>("Follower", Vector3.zero).transform;
            // Level.Set puts the platform into the named field; the follower copies only yaw, so
            // Euler (20, 30, 10) becomes (0, 30, 0).
            Level.Set(follower.GetComponent<CustomTransform>(), "mPlateform", plateform);
        });
        Engine.Run(1);
        Near(new Vector3(0, 30, 0), follower.rotation.eulerAngles);
    }

    [Fact]
    public void LerpToRigidBodyMovesTheBodyToTheTargetLessItsOffset()
    {
        LerpToRigidBody follower = null;
        Scene(() =>
        {
            Rigidbody body = Add<Rigidbody>("Follower", Vector3.zero);
            body.useGravity = false;
            follower = body.gameObject.AddComponent<LerpToRigidBody>();
            follower.mTargetTransform = new GameObject("Target").transform;
            follower.mTargetTransform.position = new Vector3(10, 0, 0);
            follower.mOffset = new Vector3(1, 0, 0);
            follower.mLerpSpeed = 5f;
        });
        Engine.Run(1);
        // The goal is target minus offset, (9, 0, 0); one frame covers a tenth of the way, 0.9,
        // and 200 frames settle on the goal.
        Near(new Vector3(0.9f, 0, 0), follower.transform.position);
        Engine.Run(200);
        Near(new Vector3(9, 0, 0), follower.transform.position);
    }

    [Fact]
    public void HideCursorHidesThePointerWhenALevelLoads()
    {
        // Visible is set true first so the check can only pass if loading the scene hid it.
        UnityEngine.Cursor.visible = true;
        Scene(() => new GameObject("Hide").AddComponent<HideCursor>());
        Assert.False(UnityEngine.Cursor.visible);
    }

    [Fact]
    public void RegisteredObjectsHearEachStateChangeUntilDestroyed()
    {
        var listeners = new List<Listener>();
        GameStateManager state = null;
        Scene(() =>
        {
            state = State();
            listeners.Add(Add<Listener>("First", Vector3.zero));
            listeners.Add(Add<Listener>("Second", Vector3.zero));
        });
        // The first frame lets both listeners register before any change. PAUSE reaches both; the
        // second is then destroyed, so RUNNING reaches only the first, giving counts of 2 and 1.
        Engine.Run(1);
        state.setGameState(GameStateManager.GameState.PAUSE);
        Object.Destroy(listeners[1].gameObject);
        Engine.Run(1);
        state.setGameState(GameStateManager.GameState.RUNNING);
        Assert.Equal(2, listeners[0].mHeard);
        Assert.Equal(1, listeners[1].mHeard);
    }
}
