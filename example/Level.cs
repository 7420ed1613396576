/*
 * Creates the level's objects through Make, adds their components and fills the fields they need,
 * public ones by assignment and non-public ones through Set by reflection. The links between
 * objects are made here too: the cursor gets its Hand Point child, the platform, the Hand End
 * point and the dome; the container gets the box's Totem as the template it copies; and the
 * indicator gets the platform's transform. The Win Screen and the Box are deactivated before
 * anything is added to them or their children, so AddComponent awakes none of those components.
 * They awake once the win screen is activated, or in each copy that Instantiate makes of the box.
 */
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;

/// <summary>
/// Builds the level in code, as its scene would: the objects, their components and the values the
/// inspector gives them.
/// </summary>
public static class Level
{
    public static void Build()
    {
        GameObject plateform = Make("Plateform", new Vector3(0, 0, 0));
        plateform.transform.localScale = new Vector3(6, 0.5f, 6);
        plateform.AddComponent<BoxCollider>();
        var tilt = plateform.AddComponent<PlateformControllerNoPhysics>();
        tilt.mAngularFactor = 0.5f;
        tilt.mLerpSpeed = 2f;

        GameObject winScreen = Make("Win Screen", Vector3.zero);
        winScreen.SetActive(false);
        // AddComponent returns the Text, so .gameObject leads back to Score, and ScoreEndText sits
        // on the same object as the Text.
        Make("Score", Vector3.zero, winScreen).AddComponent<Text>().gameObject.AddComponent<ScoreEndText>();
        GameObject pressStart = Make("Press Start", new Vector3(0, -1, 0), winScreen);
        pressStart.AddComponent<Text>().text = "Press start";
        pressStart.AddComponent<FluctuateColor>().mSpeed = 1f;

        GameObject state = Make("Game State", Vector3.zero);
        state.AddComponent<AudioSource>();
        state.AddComponent<GameStateManager>().mWinScreen = winScreen;
        state.AddComponent<GameObjectManager>();
        state.AddComponent<PlayersManager>();
        state.AddComponent<HideCursor>();

        GameObject camera = Make("Main Camera", new Vector3(0, 4, -10));
        // Camera.main finds the camera by this tag and gives null without it.
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        var controler = camera.AddComponent<CameraControler>();
        controler.mZoomLerpSpeed = 5f;
        controler.mLimitMin = new Vector3(-3, 2, -14);
        controler.mLimitMax = new Vector3(3, 8, -6);
        controler.mCameraPosAtEnd = Make("Camera End", new Vector3(0, 8, -12)).transform;
        camera.AddComponent<CameraShake>();
        camera.AddComponent<VignetteAndChromaticAberration>();
        camera.AddComponent<AberrationEffect>();

        var dome = Make("Dome", Vector3.zero).AddComponent<RotateDome>();
        // Disabled, so the frame loop sends RotateDome no Start or Update until something enables
        // it; any Awake it has already ran when it was added.
        dome.enabled = false;

        GameObject hand = Make("Hand", new Vector3(0, 3, 0));
        hand.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
        hand.AddComponent<AudioSource>();
        hand.AddComponent<BoxCollider>().isTrigger = true;
        // This is the game's global Cursor, not UnityEngine.Cursor: a type in the enclosing global
        // namespace wins over one imported by a using directive.
        var cursor = hand.AddComponent<Cursor>();
        cursor.mXstr = "H";
        cursor.mXstr2 = "HR";
        cursor.mYstr = "VR";
        cursor.mZstr = "V";
        Set(cursor, "mSpeed", new Vector3(5, 5, 5));
        Set(cursor, "mHandTransform", Make("Hand Point", new Vector3(0, -1, 0), hand).transform);
        Set(cursor, "mPateformTransform", plateform.transform);
        Set(cursor, "mTransformEndLevel", Make("Hand End", new Vector3(0, 8, 0)).transform);
        Set(cursor, "mEndRotate", dome);

        GameObject box = Make("Box", new Vector3(4, 3, 0));
        box.SetActive(false);
        box.AddComponent<Totem>();
        // A new Rigidbody is not kinematic, so each copy of the box falls under gravity unless
        // Totem.Grab makes it kinematic.
        box.AddComponent<Rigidbody>();
        box.AddComponent<BoxCollider>();
        GameObject ghost = Make("Ghost", Vector3.zero, box);
        ghost.transform.localScale = new Vector3(0.2f, 1, 0.2f);
        Set(ghost.AddComponent<Ghost>(), "_GhostMat", new Material());

        GameObject container = Make("Container", new Vector3(4, 3, 0));
        // GrabTotem's Instantiate copies the whole Box, Ghost child included, and returns the
        // copy's Totem rather than the template's.
        Set(container.AddComponent<TotemContainer>(), "mTotemPrefab", box.GetComponent<Totem>());
        GameObject grabZone = Make("Grab Zone", Vector3.zero, container);
        // Placed at (4, 3, 0) by its parent and 1.5 wide, it overlaps the 0.5-wide hand when their
        // centres are less than 1 apart on every axis, for example hand x between 3 and 5 at the
        // hand's start y and z.
        grabZone.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
        grabZone.tag = "grabZone";
        grabZone.AddComponent<BoxCollider>().isTrigger = true;

        GameObject winZone = Make("Win Zone", new Vector3(0, 3, 0));
        // This zone has the platform's 6 by 6 footprint and sits three units above it. Under the
        // overlap test in Physics, a unit box touches it while its centre is less than 0.75 from y
        // = 3 and less than 3.5 from the centre in x and z. Totem.OnTriggerStay finds the zone by
        // its tag.
        winZone.transform.localScale = new Vector3(6, 0.5f, 6);
        winZone.tag = "winZone";
        winZone.AddComponent<BoxCollider>().isTrigger = true;

        var indicator = Make("Tilt Indicator", Vector3.zero).AddComponent<AngleToCircle>();
        indicator.mTransform = plateform.transform;
        // Adding a RectTransform replaces the fresh object's Transform, so it becomes Tilt Dot's
        // transform; Tilt Dot is a root object, not a child of the indicator.
        indicator.mUiTransform = new GameObject("Tilt Dot").AddComponent<RectTransform>();
        indicator.mBaseMaxValue = 0.5f;
        Set(indicator, "mBonusUITransform", new GameObject("Bonus Dot").AddComponent<RectTransform>());

        GameObject fadePanel = Make("Fade Panel", Vector3.zero);
        fadePanel.AddComponent<Image>().color = new Color(0, 0, 0, 1);
        fadePanel.AddComponent<PannelFadeOutOnLoad>();

        GameObject loadPanel = Make("Load Panel", Vector3.zero);
        Image loadImage = loadPanel.AddComponent<Image>();
        // Starts fully transparent with its Image disabled, while the fade panel starts opaque
        // black.
        loadImage.color = new Color(0, 0, 0, 0);
        loadImage.enabled = false;
        loadPanel.AddComponent<PannelLoadScene>();
    }

    // Sets a field the inspector sets, private ones included.
    public static void Set(object target, string field, object value)
    {
        // GetField with these flags finds public and private instance fields of the runtime type,
        // but not private ones declared only in a base class. An unknown name yields null, so
        // SetValue throws NullReferenceException; a value of the wrong type throws
        // ArgumentException.
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
            .SetValue(target, value);
    }

    private static GameObject Make(string name, Vector3 localPosition, GameObject parent = null)
    {
        var made = new GameObject(name);
        if (parent != null)
            made.transform.SetParent(parent.transform);
        // Assigned after SetParent, which keeps the world position, so the given position becomes
        // an offset from the parent; for a root object, local and world positions coincide.
        made.transform.localPosition = localPosition;
        return made;
    }
}
