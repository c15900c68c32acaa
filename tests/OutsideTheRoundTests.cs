/*
 * Exercises behaviour outside a scoring round: the boot fades from scene 0 into scene 3, the
 * instruction scene, the per-platform rigs, file-backed high scores, the TV credits, gaze loading
 * and instanced draw calls. Each test starts from Play's reset engine and drives it with the
 * commands a user would type. Timing asserts bracket each transition with a wait just before and
 * just after it, so changing any fade or delay length makes one of the bounds fail.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class OutsideTheRoundTests : Play
{
    [Fact]
    public void BootFadesLogoAndSplashThenMagnetLoadsGame()
    {
        Load(0);
        // One frame after loading scene 0 the engine is already on scene 1, so scene 0 hands over
        // during its first frame.
        Assert.Equal(1, Engine.ActiveScene);
        Image logo = Get<Image>("Logo");
        Do("wait 1.6");
        Assert.Equal(1f, logo.color.a);
        // At 4.4 s in total the logo has almost faded out and scene 1 is still active; 0.2 s later
        // scene 2 is loaded, which pins the switch into that window.
        Do("wait 2.8");
        Assert.Equal(1, Engine.ActiveScene);
        Assert.InRange(logo.color.a, 0f, 0.1f);
        Do("wait 0.2");
        Assert.Equal(2, Engine.ActiveScene);
        Image fader = Get<Image>("Fader");
        Do("wait 1.6");
        Assert.Equal(0f, fader.color.a);
        // The magnet pull starts the fader again: half a second in it is partly opaque, and 0.6 s
        // later scene 3 is active.
        Do("magnet", "wait 0.5");
        Assert.InRange(fader.color.a, 0.3f, 0.99f);
        Do("wait 0.6");
        Assert.Equal(3, Engine.ActiveScene);
    }

    [Fact]
    public void InstructionFadesInAndLeavesOnTapOrAfter8s()
    {
        Load(4);
        Text text = Get<Text>("InstructionText");
        Assert.InRange(text.color.a, 0f, 0.1f);
        Do("wait 1.1");
        Assert.Equal(1f, Get<Image>("Cardboard").color.a);
        // A tap leaves on a fade: 0.9 s later scene 4 is still active with the text faded out, and
        // 0.2 s after that scene 3 is loaded.
        Do("tap", "wait 0.9");
        Assert.Equal(4, Engine.ActiveScene);
        Assert.InRange(text.color.a, 0f, 0.1f);
        Do("wait 0.2");
        Assert.Equal(3, Engine.ActiveScene);
        // Reloaded with no tap, the scene holds until at least 8.9 s and has moved to scene 3 by
        // 9.1 s on its own.
        Load(4);
        Do("wait 8.9");
        Assert.Equal(4, Engine.ActiveScene);
        Do("wait 0.2");
        Assert.Equal(3, Engine.ActiveScene);
        Do("magnet");
        Assert.Equal(1, Get<AudioSource>("LeftGun").plays);
    }

    [Fact]
    public void CardboardRigFpsLoggerAndHandDebug()
    {
        Load(3);
        Assert.True(Obj("CardboardRig").activeInHierarchy);
        Assert.False(Obj("GearRig").activeInHierarchy || Obj("ViveRig").activeInHierarchy);
        Do("wait 1");
        Assert.Matches("FPSCounterCardboard: FPS: [1-9]", Shown());
        // Both Space presses request a break, but only the first, made while LogStrings is still
        // on, prints the pause line.
        int breaks = Debug.BreakRequests;
        string log = Printed(() =>
        {
            Do("key Space");
            Get<DeviceSetup>("SETUP").LogStrings = false;
            Do("key Space");
        });
        Assert.Equal(breaks + 2, Debug.BreakRequests);
        Assert.Equal("Pausing Player" + Environment.NewLine, log);
        // After key G and a second aimed at the TV, the left holder sits on its hand target and
        // points at the reticle to within about 0.8 degrees, since cos 0.8° ≈ 0.9999.
        Do("key G", "aim TV", "wait 1");
        Transform holder = Obj("LeftHolder").transform, target = Obj("LeftHandTarget").transform;
        Assert.True((holder.position - target.position).magnitude < 0.01f);
        Vector3 toCrosshair = Obj("ReticleGraphic").transform.position - holder.position;
        Assert.True(Vector3.Dot(holder.forward, toCrosshair.normalized) > 0.9999f);
    }

    [Fact]
    public void GearRigSetsLevelsAndTouchpadHelperOutlivesReload()
    {
        Load(3, DeviceSetup.PLATFORM.GEAR);
        Assert.True(Obj("GearRig").activeInHierarchy);
        Assert.False(Obj("CardboardRig").activeInHierarchy || Obj("ViveRig").activeInHierarchy);
        Assert.Equal((1, 3), (OVRPlugin.gpuLevel, OVRPlugin.cpuLevel));
        OVRTouchpadHelper helper = Get<OVRTouchpadHelper>();
        GameController game = GameController.getInstance();
        Do("key S", "aim Confirm", "click", "wait 2");
        int polls = OVRTouchpad.Polls;
        Do("wait 1");
        Assert.NotSame(game, GameController.getInstance());
        Assert.Same(helper, UnityEngine.Object.FindObjectsOfType<OVRTouchpadHelper>().Single());
        // Polls counts every OVRTouchpad.Update call, so a rise of 60 over the waited second shows
        // polling carried on through the reload checked above.
        Assert.Equal(polls + 60, OVRTouchpad.Polls);
    }

    [Fact]
    public void ViveRigMountsGunsInHands()
    {
        // The hand's tracked pose must be set between the load and the first frame, so this test
        // loads by hand instead of through Load, which runs that frame at once.
        Scenes.Platform = DeviceSetup.PLATFORM.VIVE;
        Engine.LoadScene(3);
        Transform gun = Obj("LeftGun").transform, hand = Obj("ViveHandLeft").transform;
        hand.parent.position = new Vector3(-0.3f, 1.1f, 0.4f); // tracked before the first frame
        hand.parent.rotation = Quaternion.Euler(0, 30, 0);
        Engine.Frame();
        Assert.True(Obj("ViveRig").activeInHierarchy);
        Assert.False(Obj("CardboardRig").activeInHierarchy || Obj("GearRig").activeInHierarchy);
        Assert.Same(hand, gun.parent);
        Assert.True(gun.position == hand.position);
        Assert.True(gun.rotation == hand.rotation * Quaternion.Euler(45, 0, 0));
    }

    [Fact]
    public void FileHighScoresKeepSortedTopTen()
    {
        string file = Path.Combine(Application.persistentDataPath, "DuckpocalypseHighscores.txt");
        // Eleven unsorted lines go in; loading scene 3 rewrites the file sorted by score, highest
        // first, keeping ten, so KIM 30 stays and FAY 3, the lowest, is dropped.
        File.WriteAllText(file, "BOB 50\r\nAMY 700\r\nCAT 120\r\nDAN 9\r\nEVE 1000\r\nFAY 3\r\nGUS 80\r\nHAL 60\r\nIVY 5\r\nJON 400\r\nKIM 30");
        Load(3);
        string[] top = { "EVE 1000", "AMY 700", "JON 400", "CAT 120", "GUS 80", "HAL 60", "BOB 50", "KIM 30", "DAN 9", "IVY 5" };
        Assert.Equal(top, File.ReadAllLines(file));
        Assert.Contains("FileScore9: 10 IVY 5", Shown());
        // 800 places NEW second, between EVE 1000 and AMY 700, which pushes AMY down to the third
        // line.
        Get<StoreScores>().AddNewScore(800, "NEW");
        Assert.Equal("AMY 700", File.ReadAllLines(file)[2]);
        Assert.Contains("FileScore1: 2 NEW 800", Shown());
    }

    [Fact]
    public void ShotTvScrollsCreditsFor25sThenResets()
    {
        Load(3);
        Transform noise = Obj("TvWhiteNoise").transform;
        Material credits = Get<MeshRenderer>("Credits").material;
        // At 12.5 s the noise sits at -0.02 and the credits' texture offset has scrolled to
        // between -0.15 and -0.1; by 25.1 s both are back at zero.
        Do("aim TV", "click", "wait 12.5");
        Assert.Equal(-0.02f, noise.localPosition.y, 4);
        Assert.InRange(credits.GetTextureOffset("_MainTex").y, -0.15f, -0.1f);
        Do("wait 12.6");
        Assert.Equal(0f, noise.localPosition.y);
        Assert.True(credits.GetTextureOffset("_MainTex") == Vector2.zero);
    }

    [Fact]
    public void GazeAtStartPanelFillsLoaderAndLookingAwayResets()
    {
        Load(3);
        ReticleTargetLoader loader = Get<ReticleTargetLoader>();
        CircleLoader circle = Get<CircleLoader>();
        Material mat = Get<SpriteRenderer>("ReticleGraphic").material;
        int completes = 0;
        loader.OnLoadComplete += () => completes++;
        Do("aim StartPanel", "wait 1.5");
        Assert.Equal(1, completes);
        Assert.Equal(Mathf.PI, mat.GetFloat("_Angle"), 4);
        Assert.Equal(2f, Get<Reticle>().scaleFactor);
        Assert.InRange(Obj("ReticleGraphic").transform.localPosition.z, 2.9f, 3f);
        Do("aim TV", "wait 0.5");
        Assert.Equal(0f, circle.progress);
        Assert.Equal(1f, Get<Reticle>().scaleFactor);
        // Load and UnLoad drive the circle directly: 2.6 s fills it to 1 with the reticle material
        // fully transparent, 0.6 s empties it, and neither raises another completion.
        circle.Load();
        Do("wait 2.6");
        Assert.Equal(1f, circle.progress);
        Assert.Equal(0f, mat.color.a);
        circle.UnLoad();
        Do("wait 0.6");
        Assert.Equal(0f, circle.progress);
        Assert.Equal(1, completes);
    }

    [Fact]
    public void MaterialBlockDrawsEachObjectAndExecutionerKillsTweens()
    {
        Load(3);
        // Scene 3 issues two instanced draws; the second is placed at (20, 0, 5), coloured green,
        // with a 2 by 2 main-texture tiling and zero offset.
        Assert.Equal(2, Graphics.Draws.Count);
        Assert.True(Graphics.Draws[0].properties.GetColor(Shader.PropertyToID("_Color")) == new Color(1, 0, 0));
        DrawCall second = Graphics.Draws[1];
        Assert.True(second.matrix.MultiplyPoint3x4(Vector3.zero) == new Vector3(20, 0, 5));
        Assert.True(second.properties.GetColor(Shader.PropertyToID("_Color")) == new Color(0, 1, 0));
        Assert.Equal(new Vector4(2, 2, 0, 0), second.properties.GetVector(Shader.PropertyToID("_MainTex_ST")));
        Do("aim TV", "click", "wait 1");
        // Destroying the executioner a second into the credits freezes them: the offset stays
        // fixed over 25 s and the noise never returns from -0.02.
        UnityEngine.Object.Destroy(Obj("DoTweenExecutioner"));
        Do("wait 0.1");
        Material credits = Get<MeshRenderer>("Credits").material;
        Vector2 at = credits.GetTextureOffset("_MainTex");
        Do("wait 25");
        Assert.True(credits.GetTextureOffset("_MainTex") == at);
        Assert.Equal(-0.02f, Obj("TvWhiteNoise").transform.localPosition.y, 4);
    }
}
