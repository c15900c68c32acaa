// Host: the game's scenes built in code, as the scene files would hold them (objects, components, inspector values).
using System;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>
/// Builds each scene's objects in code and gives Engine one build action per scene index. Register
/// has to run before the first Engine.LoadScene, as Program does, and Game has to run before Duck,
/// because Duck parents its templates under the prefabs field that Game sets.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Program may overwrite this from --platform before Register runs. Game then copies it into
    /// DeviceSetup and uses it to decide whether to add an OVRTouchpadHelper. Without the flag it
    /// stays CARDBOARD.
    /// </summary>
    public static DeviceSetup.PLATFORM Platform = DeviceSetup.PLATFORM.CARDBOARD;
    /// <summary>
    /// The layer given to every duck body and every set duck. The car's onlyDucks mask is 1
    /// &lt;&lt; 8 = 256, a mask with only this layer's bit set.
    /// </summary>
    public const int DuckLayer = 8;
    /// <summary>
    /// Set by Game and deactivated at once, so every template built under it (ducks, bullet,
    /// feathers, points, explosion, leviathan) stays inactive and is only handed to pools. It is
    /// null until Game has run.
    /// </summary>
    static Transform prefabs;

    /// <summary>
    /// Each entry is "description|threshold" and is split at the '|' in Game. For example, "Shoot 3
    /// bikers|3" gives the description "Shoot 3 bikers" and an unlock threshold of 3. Index i
    /// becomes Achievement i and Medal i. An entry without a '|' or with a non-integer after it
    /// makes Game throw.
    /// </summary>
    static readonly string[] Goals =
    {
        "Score 500 points|500", "Shoot a roof|1", "Shoot 3 bikers|3", "Save the trees|1", "Blow up 3 ducks with a barrel|3",
        "Shoot 5 trees|5", "Shoot 3 leviathans|3", "Find the cartridge|1", "Score 2000 points|2000", "Miss 30 shots in a row|30",
        "Blow up 3 ducks with the car|3", "Close 3 fridges|3", "Shoot 50 ducks|50", "Score 5000 points|5000"
    };

    /// <summary>
    /// Indices 0 to 4 are both the load numbers and the names Engine reports on load. Program loads
    /// 0, the Preloader, unless --scene names another index.
    /// </summary>
    public static void Register()
    {
        Engine.RegisterScene(0, "Preloader", () => New<Preloader>("Preloader"));
        Engine.RegisterScene(1, "SplashScreen", () => New<SplashScreen>("SplashScreen").img_Logo = New<Image>("Logo"));
        Engine.RegisterScene(2, "Splashscreen2Duck", () =>
        {
            New<Splashscreen2Duck>("Splashscreen2Duck").img_Fader = New<Image>("Fader");
            New<MagnetSensor>("MagnetSensor");
        });
        Engine.RegisterScene(3, "Game", Game);
        Engine.RegisterScene(4, "Instruction", () =>
        {
            Instruction i = New<Instruction>("Instruction");
            i.img_cardboard = New<Image>("Cardboard");
            i.txt_instructionText = New<Text>("InstructionText");
            i.txt_instructionText.text = "Put your phone in the viewer. Pull the magnet to shoot.";
            // Index 3 is the "Game" scene registered above, so finishing the instruction loads the
            // game.
            i.i_NextSceneNumberToLoad = 3;
            New<MagnetSensor>("MagnetSensor");
        });
    }

    /// <summary>
    /// SetParent with worldPositionStays false keeps local values, so pos is local to the parent,
    /// or a world position when parent is null. The components are added in the order given.
    /// </summary>
    public static GameObject Make(string name, Transform parent = null, Vector3 pos = default, params Type[] comps)
    {
        GameObject g = new GameObject(name);
        if (parent != null) g.transform.SetParent(parent, false);
        g.transform.localPosition = pos;
        foreach (Type c in comps) g.AddComponent(c);
        return g;
    }

    public static T Add<T>(GameObject g) where T : Component => g.AddComponent<T>();
    /// <summary>
    /// Each call makes a new GameObject carrying the one component, named as given.
    /// </summary>
    public static T New<T>(string name, Transform parent = null, Vector3 pos = default) where T : Component => Add<T>(Make(name, parent, pos));
    static Vector3 V(float x, float y, float z) => new Vector3(x, y, z);
    /// <summary>
    /// A one-element clip array for fields that take a list of sounds.
    /// </summary>
    static AudioClip[] Clips(string name) => new[] { new AudioClip(name) };

    public static TextMesh Txt(string name, Transform parent, Vector3 pos, string text = "")
    {
        // A TextMesh is drawn through a MeshRenderer, so one is added beside it.
        TextMesh t = New<TextMesh>(name, parent, pos);
        Add<MeshRenderer>(t.gameObject);
        t.text = text;
        return t;
    }

    // A shootable button: BoxCollider, Basebutton and the button's own script.
    public static T Button<T>(string name, Transform parent, Vector3 pos, Vector3 size) where T : Component
    {
        // size is in the button's local space. The script T goes last and is returned, so callers
        // can set its fields directly.
        GameObject g = Make(name, parent, pos);
        Add<BoxCollider>(g).size = size;
        Add<Basebutton>(g);
        return Add<T>(g);
    }

    // A shootable thing: tag, BoxCollider, HFX_Base and its effects.
    public static GameObject Target(string name, string tag, Vector3 pos, float health, params Type[] effects)
    {
        // Targets always sit at the scene root with a 2×2×2 box. Effects follow HFX_Base in the
        // order given.
        GameObject g = Make(name, null, pos, typeof(BoxCollider));
        g.tag = tag;
        g.GetComponent<BoxCollider>().size = V(2, 2, 2);
        Add<HFX_Base>(g).health = health;
        foreach (Type e in effects) g.AddComponent(e);
        return g;
    }

    public static ObjectPool Pool(string name, Transform parent, GameObject prefab, int amount)
    {
        // The template and amount are set right after the component is added, on the same call.
        ObjectPool p = New<ObjectPool>(name, parent);
        p.pooledObject = prefab;
        p.pooledAmount = amount;
        return p;
    }

    static GameObject Duck(string name, float health, int score, GameObject feathers)
    {
        // The root carries DuckMovement while health lives on Body. HFX_Base's
        // SendMessageUpwards("KillDuck") from Body climbs to the root, so the kill reaches
        // DuckMovement.
        GameObject root = Make(name, prefabs);
        root.tag = "duck";
        // Body sits 12 units ahead on the root's local z, which is why DuckMovement is given body
        // as a separate field.
        GameObject body = Make("Body", root.transform, V(0, 0, 12), typeof(AudioSource), typeof(SpriteRenderer));
        body.layer = DuckLayer;
        Add<BoxCollider>(body).size = Vector3.one * 1.5f;
        Add<Rigidbody>(body).isKinematic = true;
        // The template is inactive under Prefabs, so HFX_Base.Awake, which records this health as
        // the starting health and hands itself to the effects, runs only once a copy is active. By
        // then health and all the effects below are in place.
        Add<HFX_Base>(body).health = health;
        Add<HFX_ShowScore>(body).scoreValue = score;
        Add<HFX_SoundOnImpact>(body).hitSounds = Clips("hit");
        HFX_Particles p = Add<HFX_Particles>(body);
        p.prefab = feathers;
        p.healthTresshold = 0;
        Add<HFX_PhysicsController>(body);
        // Every duck template goes through this builder, so every pooled duck body gets the same
        // set of components.
        Add<ResetParts>(body);
        DuckMovement m = Add<DuckMovement>(root);
        m.body = body;
        m.distances = new[] { 10, 12, 14 };
        m.audioClip = new AudioClip("quack");
        return root;
    }

    static Gun MakeGun(string side, Transform player, float x, GameObject bullet)
    {
        // The hierarchy is Holder, then Hand, then Gun, then Tip, with the Holder at hand height
        // (1.3) beside the player. Commands.Point turns the Gun's parent (the Hand) and the Tip.
        // MobileGunController gets the Hand and HandDebug gets the Holder.
        Transform hand = Make(side + "Hand", Make(side + "Holder", player, V(x, 1.3f, 0.3f)).transform).transform;
        Gun gun = Add<Gun>(Make(side + "Gun", hand, default, typeof(AudioSource)));
        gun.tip = Make(side + "Tip", gun.transform).transform;
        gun.fireClips = Clips("shot");
        // Each gun gets its own three-bullet pool, and both pools copy the same Bullet template.
        gun.bulletPool = Pool(side + "Bullets", player, bullet, 3);
        return gun;
    }

    static TextMesh Letter(int i, Transform panel, AudioSource menu)
    {
        // For i from 1 to 3 the x position is 0.6·(i−2): -0.6, 0, 0.6. Every letter starts as "A".
        TextMesh t = Txt("Letter" + i, panel, V(0.6f * (i - 2), 0, 0), "A");
        SetLetter s = Add<SetLetter>(t.gameObject);
        s.menuAudio = menu;
        s.letterSound = new AudioClip("letter");
        // The up and down buttons are children of their letter, 0.4 above and below it.
        Button<TriggerChangeLetterButton>("Letter" + i + "Up", t.transform, V(0, 0.4f, 0), V(0.3f, 0.3f, 0.1f)).increase = true;
        Button<TriggerChangeLetterButton>("Letter" + i + "Down", t.transform, V(0, -0.4f, 0), V(0.3f, 0.3f, 0.1f)).increase = false;
        return t;
    }

    static void Game()
    {
        // SETUP first: Logger reads DeviceSetup.Instance from any Awake.
        DeviceSetup setup = New<DeviceSetup>("SETUP");
        Transform st = setup.transform;
        // A chained assignment that turns on both the string logging and the FPS drawing.
        setup.LogStrings = setup.DrawFPS = true;
        setup.Platform = Platform;
        MagnetSensor magnet = New<MagnetSensor>("CardboardRig", st);
        // The MagnetSensor object doubles as the Cardboard rig that DeviceSetup switches.
        setup.cardboardSetup = magnet.gameObject;
        setup.gearVrSetup = Make("GearRig", st, default, typeof(SetGPUCPU));
        HandCollectorVive vive = New<HandCollectorVive>("ViveRig", st);
        setup.viveSetup = vive.gameObject;
        // Tracked controllers sit at the origin until tracking starts.
        vive.leftHand = Make("ViveHandLeft", Make("ViveControllerLeft", vive.transform).transform).transform;
        vive.rightHand = Make("ViveHandRight", Make("ViveControllerRight", vive.transform).transform).transform;
        // The two FPS counters sit side by side at x ±0.5, one per platform rig.
        setup.obj_FPS_CounterGear = Make("FPSCounterGear", st, V(-0.5f, 2.5f, 3), typeof(TextMesh), typeof(MeshRenderer), typeof(FPSDisplay));
        setup.obj_FPS_CounterCardboard = Make("FPSCounterCardboard", st, V(0.5f, 2.5f, 3), typeof(TextMesh), typeof(MeshRenderer), typeof(FPSDisplay));
        // includeInactive true means an existing helper counts even if it is inactive. Only the
        // GEAR platform gets one.
        if (Platform == DeviceSetup.PLATFORM.GEAR && Object.FindObjectOfType<OVRTouchpadHelper>(true) == null)
            New<OVRTouchpadHelper>("OVRTouchpadHelper");

        prefabs = Make("Prefabs").transform;
        // Deactivated before any template is added, so nothing built under it runs on its own.
        prefabs.gameObject.SetActive(false);
        // A single particle template serves as duck feathers and as Tree1's leaves.
        GameObject feathers = Make("Feathers", prefabs, default, typeof(ParticleSystem));
        GameObject bullet = Make("Bullet", prefabs, default, typeof(LineRenderer), typeof(BulletLine));

        // The player at the origin: head camera, reticle, hands with guns.
        Transform player = Make("Player").transform;
        GameObject head = Make("Head", player, V(0, 1.6f, 0), typeof(Camera));
        // Camera.main finds the camera tagged MainCamera, and Commands.Point turns the head
        // through it.
        head.tag = "MainCamera";
        Add<OverlayFade>(Make("OverlayFade", head.transform, V(0, 0, 0.3f), typeof(MeshRenderer)));
        // The reticle shares the head's eye height of 1.6, and its graphic sits 2 units ahead.
        Reticle ret = New<Reticle>("Reticle", player, V(0, 1.6f, 0));
        ret.eye = head.transform;
        GameObject rg = Make("ReticleGraphic", ret.transform, V(0, 0, 2), typeof(SpriteRenderer));
        ret.graphic = rg.transform;
        ReticleTarget rt = Add<ReticleTarget>(ret.gameObject);
        // This tag matches the one put on the start panel, so that panel is what the loader reacts
        // to.
        rt.targetTag = "ReticleTarget";
        ReticleTargetLoader rl = Add<ReticleTargetLoader>(ret.gameObject);
        rl.retTarget = rt;
        rl.reticle = ret;
        rl.loader = Add<CircleLoader>(rg);
        // The guns sit at x ±0.25 and share one bullet template.
        Gun lg = MakeGun("Left", player, -0.25f, bullet), rgun = MakeGun("Right", player, 0.25f, bullet);
        vive.gunLeft = lg.transform;
        vive.gunRight = rgun.transform;
        MobileGunController mgc = Add<MobileGunController>(player.gameObject);
        // The gun's parent is the Hand made by MakeGun, so leftHand and rightHand are the Hand
        // transforms.
        mgc.leftHand = lg.transform.parent;
        mgc.rightHand = rgun.transform.parent;
        mgc.leftGun = lg;
        mgc.rightGun = rgun;
        mgc.scr_MagnetSensor = magnet;
        HandDebug hd = New<HandDebug>("HandDebug", player, V(0, 1.6f, 0));
        hd.head = head.transform;
        hd.crosshair = rg.transform;
        hd.handLeft = mgc.leftHand;
        hd.handRight = mgc.rightHand;
        // The parent of the Hand is the Holder.
        hd.leftHandHolder = mgc.leftHand.parent;
        hd.rightHandHolder = mgc.rightHand.parent;
        // The hand targets are offsets below and ahead of the debug object, mirrored at x ±0.25.
        hd.leftHandTarget = Make("LeftHandTarget", hd.transform, V(-0.25f, -0.3f, 0.3f)).transform;
        hd.rightHandTarget = Make("RightHandTarget", hd.transform, V(0.25f, -0.3f, 0.3f)).transform;

        // Score, high scores, start and name panels; GameController before GameTimer.
        GameController gc = New<GameController>("GameController");
        // The initial text is six zeros, at (0,3,6) in front of the player.
        TextMesh scoreText = Txt("ScoreText", null, V(0, 3, 6), "000000");
        gc.scr_GameScore = Add<GameScore>(scoreText.gameObject);
        gc.scr_GameScore.scoreText = scoreText;
        Add<ScoreDisplay>(Txt("ScoreDisplay", null, V(0, 3.5f, 6)).gameObject);
        // The two ten-row tables are mirrored at x ±4.
        ScorePlayerprefs hs = New<ScorePlayerprefs>("HighScores", null, V(-4, 4, 6));
        StoreScores fs = New<StoreScores>("FileHighScores", null, V(4, 4, 6));
        // This writes indices 0 to 9 into arrays these components already hold, so each array
        // needs at least ten slots. Rows step 0.3 downward.
        for (int i = 0; i < 10; i++)
        {
            hs.highscoreNameTexts[i] = Txt("HSName" + i, hs.transform, V(0, -0.3f * i, 0));
            hs.highscoreScoreTexts[i] = Txt("HSScore" + i, hs.transform, V(1, -0.3f * i, 0));
            fs.textFields[i] = Txt("FileScore" + i, fs.transform, V(0, -0.3f * i, 0));
        }
        // Only the PlayerPrefs table is handed to GameController as its storage.
        gc.scoreStorage = hs;
        // The start panel and the name panel share (0,1.5,3). The name panel is deactivated below,
        // so at first only the start panel shows.
        gc.obj_startPanel = Button<StartButton>("StartPanel", null, V(0, 1.5f, 3), V(2, 1, 0.1f)).gameObject;
        gc.obj_startPanel.tag = "ReticleTarget"; // gazing at it fills the reticle's loader
        GameObject np = Make("NamePanel", null, V(0, 1.5f, 3), typeof(AudioSource));
        // One AudioSource is shared by the three letters and the confirm button.
        AudioSource menu = np.GetComponent<AudioSource>();
        // The end score sits at y 0.9 above the letters and the confirm button at -0.9 below them.
        gc.endScoreText = Txt("EndScore", np.transform, V(0, 0.9f, 0));
        gc.letter1 = Letter(1, np.transform, menu);
        gc.letter2 = Letter(2, np.transform, menu);
        gc.letter3 = Letter(3, np.transform, menu);
        ConfirmButton cb = Button<ConfirmButton>("Confirm", np.transform, V(0, -0.9f, 0), V(1, 0.3f, 0.1f));
        cb.menuAudio = menu;
        cb.confirmSound = new AudioClip("confirm");
        np.SetActive(false);
        gc.obj_namePanel = np;
        Clock clock = New<Clock>("Clock", null, V(0, 4.5f, 6));
        // Each digit fires every[i] seconds up to fires[i] times. 1·90 = 10·9 = 90·1 = 90, which
        // equals gameTime, so every digit runs out exactly at the end of the round.
        float[] every = { 1, 10, 90 };
        int[] fires = { 90, 9, 1 };
        for (int i = 0; i < 3; i++)
        {
            // x is 0.5, 0 and -0.5, so digit 0, which ticks each second, is the rightmost.
            ClockAnimation d = New<ClockAnimation>("Digit" + i, clock.transform, V(0.5f - 0.5f * i, 0, 0));
            d.fireEvery = every[i];
            d.maxFires = fires[i];
            // Only digit 1, the tens, has fireFirstSec set.
            d.fireFirstSec = i == 1;
            clock.digits[i] = d;
        }
        GameObject fb = Make("EndFireBall", null, V(0, 10, 25), typeof(AudioSource));
        Make("Flame1", fb.transform, default, typeof(ParticleSystem));
        Make("Flame2", fb.transform, V(0, 2, 0), typeof(ParticleSystem));
        Add<EndFireBall>(fb).fireBallDelay = 0.2f;
        // The fireball starts inactive and is only handed to GameTimer.
        fb.SetActive(false);
        GameTimer gt = Add<GameTimer>(gc.gameObject);
        gt.clock = clock;
        gt.fireball = fb;
        gt.gameTime = 90;

        // Ducks: three spawn pools (two ducks, one boss), a duck set, the old spawner and the test filler.
        GameObject duckA = Duck("DuckA", 20, 100, feathers), duckB = Duck("DuckB", 20, 100, feathers), boss = Duck("BossDuck", 60, 300, feathers);
        Add<RandomRotation>(duckB);
        // Child 0 is Body, the only child Duck creates.
        Add<ResetHFX>(boss.transform.GetChild(0).gameObject);
        SpawnController sc = New<SpawnController>("SpawnController");
        sc.spawnInterval = 1;
        // The pools hold 5, 5 and 2 copies, with a spawn interval of 1.
        sc.pools = new[] { Pool("DuckPoolA", sc.transform, duckA, 5), Pool("DuckPoolB", sc.transform, duckB, 5), Pool("BossPool", sc.transform, boss, 2) };
        DuckSetRotator set = New<DuckSetRotator>("DuckSet", null, V(0, -2, 0));
        for (int i = 0; i < 4; i++)
        {
            // Rotating (0,0,12) by 90·i degrees about y places the set ducks on a 12-unit circle
            // at (0,0,12), (12,0,0), (0,0,-12) and (-12,0,0), 2 below the origin.
            GameObject d = Make("SetDuck" + i, set.transform, Quaternion.Euler(0, 90 * i, 0) * V(0, 0, 12), typeof(SpriteRenderer));
            d.layer = DuckLayer;
            Add<BoxCollider>(d).size = Vector3.one * 1.5f;
            Add<HFX_Base>(d).health = 20;
            Add<HFX_ShowScore>(d).scoreValue = 150;
            Add<LookAtSpiral>(d);
            DuckSetUpAndDown ud = Add<DuckSetUpAndDown>(d);
            // Even ducks start up and odd ones down, with delays of 0, 0.2, 0.4 and 0.6.
            ud.startUp = i % 2 == 0;
            ud.delay = 0.2f * i;
        }
        DuckSpawner ds = New<DuckSpawner>("DuckSpawner");
        // A one-duck pool of DuckA, with 1 starting duck and 2 in total.
        ds.duckPool = Pool("SpawnerPool", ds.transform, duckA, 1);
        ds.startingDucks = 1;
        ds.totalDucks = 2;
        TestPoolFiller tp = New<TestPoolFiller>("TestPoolFiller");
        tp.pool = Pool("FillerPool", tp.transform, duckB, 1);

        // Objectives: 14 achievements with medals, the fax machine, the cartridge.
        Achievements ach = New<Achievements>("AchievementSystem", null, V(-3, 1, 4));
        ach.au_unlock = Add<AudioSource>(ach.gameObject);
        ach.a_achievements = new Achievement[Goals.Length];
        for (int i = 0; i < Goals.Length; i++)
        {
            // Medals are spaced 0.3 apart along the panel's x axis.
            Achievement a = New<Achievement>("Achievement" + i, ach.transform, V(0.3f * i, 0, 0));
            string[] g = Goals[i].Split('|');
            a.s_title = "Medal" + i;
            a.s_description = g[0];
            a.i_unlockTreshold = int.Parse(g[1]);
            a.obj_medal = Make("Medal" + i, a.transform);
            Make("Sparkle", a.obj_medal.transform, default, typeof(ParticleSystem));
            ach.a_achievements[i] = a;
        }
        // The cartridge is a target tagged "cartridge" behind the player at (10,6,-16).
        ach.obj_cartridge = Target("Cartridge", "cartridge", V(10, 6, -16), 20, typeof(HFX_RoofKillCheck));
        FaxMachine fax = Add<FaxMachine>(Make("FaxMachine", null, V(2, 1, 2), typeof(AudioSource)));
        GameObject paper = Make("ObjectivePaper", fax.transform, V(0, 0.3f, 0));
        Add<FaxPaper>(paper).header = Txt("FaxHeader", paper.transform, default);
        fax.objectivePaper = paper.transform;
        fax.objectiveCompletePaper = Make("ObjectiveCompletePaper", fax.transform, V(0.3f, 0.3f, 0)).transform;
        Txt("CompleteText", fax.objectiveCompletePaper, default, "Objective complete!");
        fax.paperTweenDuration = 1;

        // Scenery beyond the ducks' circle: barrel, car with its explosion pool, roof, trees.
        GameObject barrel = Target("Barrel", "barrel", V(-16, 0, 8), 20, typeof(HFX_RadialDamage), typeof(ParticleSystem), typeof(HFX_PlayParticleEffect));
        // The particle system sits on the barrel itself, so its own component is fed to the
        // effect.
        barrel.GetComponent<HFX_PlayParticleEffect>().pSystem = barrel.GetComponent<ParticleSystem>();
        GameObject car = Target("Car", "car", V(18, 0.5f, 0), 100, typeof(Rigidbody), typeof(HFX_RadialDamageBox), typeof(DG.Tweening.DOTweenAnimation), typeof(HFX_Tween), typeof(HFX_ParticlepoolRequest));
        car.GetComponent<Rigidbody>().isKinematic = true;
        car.GetComponent<HFX_RadialDamageBox>().onlyDucks = 1 << DuckLayer;
        DG.Tweening.DOTweenAnimation anim = car.GetComponent<DG.Tweening.DOTweenAnimation>();
        // A chained assignment that gives the tween animation and HFX_Tween the same id,
        // "CarJump".
        anim.id = car.GetComponent<HFX_Tween>().id = "CarJump";
        // The jump rises 2 units over 0.5 seconds.
        anim.endValueV3 = V(0, 2, 0);
        anim.duration = 0.5f;
        HFX_ParticlepoolRequest pr = car.GetComponent<HFX_ParticlepoolRequest>();
        // The same string as the name of the ParticlePool object made below. The threshold of 100
        // equals the car's full health.
        pr.str_nameOfPool = "ExplosionPool";
        pr.healthTresshold = 100;
        ParticlePool pp = New<ParticlePool>("ExplosionPool");
        // Three explosions are copied from a template kept under Prefabs.
        pp.obj_pooledObj = Make("Explosion", prefabs, default, typeof(ParticleSystem));
        pp.poolSize = 3;
        GameObject roof = Target("Roof", "roof", V(0, 8, -18), 20, typeof(HFX_RoofKillCheck), typeof(HFX_TextureSwap), typeof(Animator), typeof(HFX_SetAnim));
        // The roof's Animator is given the trigger names "Hit" and "Reset".
        roof.GetComponent<HFX_SetAnim>().hitAnimTrigger = "Hit";
        roof.GetComponent<HFX_SetAnim>().resetAnimTrigger = "Reset";
        HFX_Particles leaves = Target("Tree1", "tree", V(-18, 1, -6), 20, typeof(TreeSaviourChecker), typeof(HFX_Particles)).GetComponent<HFX_Particles>();
        leaves.prefab = feathers;
        // The leaves use the feather template and appear at the hit position.
        leaves.atHitPos = true;
        // Tree2 gets a kinematic Rigidbody, so physics does not move it.
        Target("Tree2", "tree", V(-6, 1, -18), 20, typeof(TreeSaviourChecker), typeof(Rigidbody), typeof(HFX_RadialAsset)).GetComponent<Rigidbody>().isKinematic = true;

        // Round helpers: duck juice, points, leviathans, music, trailer panel, TV, fireworks, drawing and debug bits.
        DuckJuice juice = Add<DuckJuice>(Make("DuckJuice", null, V(3, 1, 2), typeof(ParticleSystem)));
        // The juice level object hangs 1 unit below the machine. The barrel drop starts inactive.
        juice.juice = Make("Juice", juice.transform, V(0, -1, 0)).transform;
        juice.maxJuice = 20;
        juice.specialCost = 5;
        juice.barrelDrop = Make("BarrelDrop", juice.transform);
        juice.barrelDrop.SetActive(false);
        GameObject points = Make("Points", prefabs);
        Add<PointGraphic>(points).graphic = Txt("PointText", points.transform, default).transform;
        // ShowPoints sits on a pool of five copies of the Points template.
        Add<ShowPoints>(Pool("ShowPoints", null, points, 5).gameObject);
        GameObject lev = Make("Leviathan", prefabs);
        // HFX_Base and Leviathan share this object, so when its health runs out, HFX_Base.DoHit
        // calls Leviathan.Hit directly.
        GameObject lb = Make("LeviathanBody", lev.transform, V(0, -3, 16), typeof(AudioSource), typeof(BoxCollider), typeof(HFX_Base), typeof(Leviathan), typeof(HFX_RoofKillCheck), typeof(ResetHFX));
        lb.tag = "leviathan";
        lb.GetComponent<BoxCollider>().size = V(2, 2, 2);
        lb.GetComponent<HFX_Base>().health = 20;
        lb.GetComponent<Leviathan>().audioSource = lb.GetComponent<AudioSource>();
        // Two leviathans are pooled, with delays set between 5 and 15.
        LeviathanPool lp = Add<LeviathanPool>(Pool("LeviathanPool", null, lev, 2).gameObject);
        lp.minDelay = 5;
        lp.maxDelay = 15;
        GameObject music = Make("Music");
        GameMusicSwitch ms = Add<GameMusicSwitch>(music);
        // Music holds two AudioSources: the first for the menu, the second for the game.
        ms.menuMusic = Add<AudioSource>(music);
        ms.gameMusic = Add<AudioSource>(music);
        New<TrailerPanel>("TrailerPanel", null, V(0, 6, 8)).openRot = V(0, 0, 90);
        TVButton tv = Button<TVButton>("TV", null, V(-4, 5, 4), V(2, 1.5f, 0.2f));
        // The white noise and the credits sit just in front of the TV face, at z -0.15 and -0.12.
        tv.whiteNoise = Add<TvWhiteNoise>(Make("TvWhiteNoise", tv.transform, V(0, 0, -0.15f), typeof(MeshRenderer))).transform;
        tv.credits = Add<ScrollCredits>(Make("Credits", tv.transform, V(0, 0, -0.12f), typeof(MeshRenderer)));
        Add<Fireworks>(Make("Fireworks", null, V(0, 12, 25), typeof(ParticleSystem))).delay = 1;
        MaterialBlock mb = New<MaterialBlock>("MaterialBlock");
        // numberOfObjects is 2, and every per-object array below has two entries in the same
        // order.
        mb.numberOfObjects = 2;
        mb.mesh = new Mesh();
        mb.mat = new Material();
        mb.positions = new[] { V(-20, 0, 0), V(20, 0, 5) };
        mb.rotations = new[] { Vector3.zero, V(0, 90, 0) };
        mb.scales = new[] { Vector3.one, Vector3.one * 2 };
        mb.tilings = new[] { new Vector4(1, 1, 0, 0), new Vector4(2, 2, 0, 0) };
        mb.colors = new[] { new Color32(255, 0, 0, 255), new Color32(0, 255, 0, 255) };
        Add<TestParticleMaterialOffset>(Make("ParticleOffset", null, V(0, 10, 20), typeof(ParticleSystem), typeof(ParticleSystemRenderer))).matOffset = new Vector4(1, 1, 0, 0);
        Make("DoTweenExecutioner", null, default, typeof(DoTweenExecutioner));
        GameObject dbg = Make("Debugger", null, default, typeof(DebuggerScript));
        dbg.GetComponent<DebuggerScript>().b_PausePlayerOnSpacebar = true;
        // The debugger object's example component points at the player.
        Add<ComponentcommentExample>(dbg).Object = player.gameObject;
    }
}
