/*
 * Plays full rounds in scene 3 through user commands and checks what a player sees: alternating
 * guns and bullet lines, starting from the panel, duck and set movement, scoring and pooled reuse,
 * barrel and car blasts, leviathans, score displays, duck juice, the round's end, the name board
 * and objectives. RoundPlay adds helpers that read private fields by reflection, count active
 * objects in the spawner's pools and wait for an object to appear.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public abstract class RoundPlay : Play
{
    /// <summary>
    /// A misspelt or renamed field makes GetField return null and the call throw, so the test fails
    /// instead of passing silently.
    /// </summary>
    protected static T Field<T>(object o, string name)
    {
        return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
    }

    /// <summary>
    /// Reads a private int counter on the Achievements singleton.
    /// </summary>
    protected static int Stat(string name) { return Field<int>(Achievements.Instance, name); }

    protected static int Spawned() { return SpawnController.getInstance().pools.Sum(p => p.GetActiveCount()); }

    /// <summary>
    /// Waits in 0.5 s steps until the object is active in the hierarchy, giving up after 60 steps
    /// (30 s) without failing, so the caller's next assert reports the timeout.
    /// </summary>
    protected static void WaitFor(GameObject g)
    {
        for (int i = 0; i < 60 && !g.activeInHierarchy; i++) Do("wait 0.5");
    }
}

public class RoundTests : RoundPlay
{
    [Fact]
    public void FiringTakesTurnsShowsTheBulletLineAndCountsMisses()
    {
        Load(3);
        // The first click fires the left gun, plays its shot sound and puts its first bullet
        // object 60 units from the tip; the magnet then fires the right gun.
        Do("wait 0.5", "aim Fireworks", "click");
        GameObject bullet = Obj("LeftBullets").transform.GetChild(0).gameObject;
        Assert.True(bullet.activeSelf);
        Assert.Equal(60f, Vector3.Distance(bullet.transform.position, Obj("LeftTip").transform.position), 3);
        Assert.Equal("shot", Get<AudioSource>("LeftGun").lastOneShot.name);
        // The bullet is still shown 0.12 s after the magnet and gone by 0.15 s, and the two missed
        // shots make a streak of 2.
        Do("magnet", "wait 0.12");
        Assert.True(bullet.activeSelf);
        Do("wait 0.03");
        Assert.False(bullet.activeSelf);
        Assert.Equal(1, Get<AudioSource>("RightGun").plays);
        Assert.Equal(2, Achievements.Instance.shotstreakMissed);
        // After the tap and the panel click the left gun has fired twice and the miss streak is
        // back to 0.
        Do("tap", "wait 0.1", "aim StartPanel", "click");
        Assert.Equal(2, Get<AudioSource>("LeftGun").plays);
        Assert.Equal(0, Achievements.Instance.shotstreakMissed);
    }

    [Fact]
    public void ShootingTheStartPanelStartsTheRoundOnceAndHidesThePanel()
    {
        Load(3);
        GameMusicSwitch music = Get<GameMusicSwitch>();
        // The second click 0.1 s later must not restart the round: game music has played once,
        // spawning has begun and one leviathan exists.
        Do("aim StartPanel", "click", "wait 0.1", "click", "wait 1.5");
        Assert.True(GameController.getInstance().IsGameRunning);
        Assert.True(music.gameMusic.isPlaying);
        Assert.Equal(1, music.gameMusic.plays);
        Assert.False(music.menuMusic.isPlaying);
        Assert.True(Spawned() > 1);
        Assert.Single(Object.FindObjectsOfType<Leviathan>());
        // 1.5 s in, the trailer panel is turned to 90 degrees and the first digit to 324; the
        // start panel is still active then and hidden 0.5 s later.
        Assert.Equal(90f, Obj("TrailerPanel").transform.eulerAngles.z, 1);
        Assert.Equal(324f, Obj("Digit0").transform.eulerAngles.z, 1);
        Assert.True(Obj("StartPanel").activeSelf);
        Do("wait 0.5");
        Assert.False(Obj("StartPanel").activeSelf);
    }

    [Fact]
    public void DucksCircleClimbAndFaceTheirWaySetsTurnAndBobSpawnersFill()
    {
        Load(3);
        Assert.True(Obj("SpawnerPool").transform.GetChild(0).gameObject.activeSelf);
        Do("aim StartPanel", "tap", "wait 3");
        Assert.True(Obj("FillerPool").transform.GetChild(0).gameObject.activeSelf);
        Transform duck = Object.FindObjectsOfType<DuckMovement>()[0].transform, set = Obj("DuckSet").transform, sd = Obj("SetDuck0").transform;
        Vector3 body = duck.GetChild(0).position;
        float a = duck.eulerAngles.y, y = duck.position.y, sa = set.eulerAngles.y, sy = sd.localPosition.y;
        Do("wait 0.2");
        // Maps the yaw change into -180..180, so 350 to 10 gives (10 - 350 + 540) % 360 - 180 =
        // 20; its sign must match the sprite's flipX.
        float turn = (duck.eulerAngles.y - a + 540) % 360 - 180;
        Assert.NotEqual(0f, turn);
        Assert.Equal(turn < 0, duck.GetComponentInChildren<SpriteRenderer>().flipX);
        // The body circles the origin at a rounded horizontal radius of 10, 12 or 14, and the duck
        // climbs.
        Assert.Contains(Mathf.RoundToInt(Vector3.Distance(new Vector3(body.x, 0, body.z), Vector3.zero)), new[] { 10, 12, 14 });
        Assert.True(duck.position.y > y);
        Assert.NotEqual(sa, set.eulerAngles.y);
        Assert.NotEqual(sy, sd.localPosition.y);
        // A shot set duck stops bobbing while its neighbour SetDuck0 keeps moving.
        Do("aim SetDuck1", "click", "wait 0.1");
        float shot = Obj("SetDuck1").transform.localPosition.y;
        sy = sd.localPosition.y;
        Do("wait 0.5");
        Assert.Equal(shot, Obj("SetDuck1").transform.localPosition.y);
        Assert.NotEqual(sy, sd.localPosition.y);
    }

    [Fact]
    public void ShotDuckScoresFallsCountsAndFliesAgainFromThePool()
    {
        Load(3);
        // One hit scores 100 with a +100 label, plays the hit sound and particles, makes the body
        // non-kinematic, counts a kill and sets the private skillCap to 0.1.
        Do("aim DuckA(Clone)", "click");
        HFX_Base body = Obj("SpawnerPool").transform.GetChild(0).GetComponentInChildren<HFX_Base>();
        Assert.Contains("PointText: +100", Shown());
        Transform point = Object.FindObjectOfType<PointGraphic>().graphic;
        Assert.Equal(100, GameScore.getInstance().GetScore());
        Assert.Equal("hit", body.GetComponent<AudioSource>().lastOneShot.name);
        Assert.Equal(1, body.GetComponentInChildren<ParticleSystem>().plays);
        Assert.False(body.body.isKinematic);
        Assert.Equal(1, Stat("duckKilledThisRound"));
        Assert.Equal(0.1f, Field<float>(SpawnController.getInstance(), "skillCap"), 3);
        // At 1.4 s the points graphic has reached its parent; by 5.1 s the duck is back in the
        // pool with 20 health, and when reused it flies above y -3.
        Do("wait 1.4");
        Assert.True(Vector3.Distance(point.position, point.parent.position) < 0.1f, "the points float at the duck");
        Do("wait 3.7");
        Assert.False(body.transform.parent.gameObject.activeSelf);
        Assert.Equal(20f, body.health);
        Get<ObjectPool>("SpawnerPool").GetPooledObject().SetActive(true);
        Do("wait 1");
        Assert.True(body.transform.position.y > -3, "a reused duck flies at its height");
    }

    [Fact]
    public void BarrelAndCarBlowUpTheDucksAroundThemAndRecordTheirBlasts()
    {
        Load(3);
        HFX_Base duck = Obj("SpawnerPool").transform.GetChild(0).GetComponentInChildren<HFX_Base>();
        // Registered in the barrel's kill zone, the duck dies from the barrel's blast; the kill
        // scores 100 and counts one barrel kill.
        Get<HFX_RadialDamage>("Barrel").f_RecieveDuckForKillZone(duck.gameObject);
        Do("aim Barrel", "click");
        Assert.True(duck.health <= 0);
        Assert.Equal(100, GameScore.getInstance().GetScore());
        Assert.Equal(1, Get<ParticleSystem>("Barrel").plays);
        Assert.Equal(1, Stat("ducksKilledWithBarrel"));
        GameObject other = Get<ObjectPool>("DuckPoolA").GetPooledObject();
        other.SetActive(true);
        HFX_Base near = other.GetComponentInChildren<HFX_Base>();
        near.transform.position = new Vector3(12, 3, 0);
        // A duck placed at (12, 3, 0) dies from the car's blast; the car lifts to y 2.5 and counts
        // one car kill, while the Explosion clones have played once in total.
        Do("wait 0.1", "aim Car", "click", "wait 0.5");
        Assert.True(near.health <= 0, "the car's blast deals its damage");
        ParticleSystem[] blasts = Object.FindObjectsOfType<ParticleSystem>().Where(p => p.name == "Explosion(Clone)").ToArray();
        Assert.Equal(1, blasts.Sum(p => p.plays));
        Assert.Equal(2.5f, Obj("Car").transform.position.y, 1);
        Assert.True(Stat("ducksKilledWithCar") == 1, "the car records its blast");
        Get<HFX_Base>("Car").DoHit(20, default);
        Do("wait 0.6");
        Assert.Equal(new[] { false, false, true }, blasts.Select(p => p.isPlaying));
    }

    [Fact]
    public void LeviathansRiseSinkAfterFourSecondsAndHideWhenShot()
    {
        Load(3);
        // A leviathan is at y 1.5 with its sound playing one second after the start; it sinks
        // below 1 by 4.5 s and is hidden by 5.1 s.
        Do("wait 5", "aim StartPanel", "click", "wait 1");
        Transform lev = Object.FindObjectOfType<Leviathan>().transform;
        Assert.Equal(1.5f, lev.position.y, 2);
        Assert.True(lev.GetComponent<AudioSource>().isPlaying);
        Do("wait 3.5");
        Assert.True(lev.position.y < 1);
        Do("wait 0.6");
        Assert.False(lev.gameObject.activeInHierarchy);
        // Once it has risen again, a shot hides it at once, stops its sound and counts a kill, and
        // its next rise starts below y 1.
        WaitFor(lev.gameObject);
        Do("wait 1", "aim LeviathanBody", "click");
        Assert.False(lev.gameObject.activeInHierarchy);
        Assert.False(lev.GetComponent<AudioSource>().isPlaying);
        Assert.Equal(1, Stat("levianthansKilledThisRound"));
        WaitFor(lev.gameObject);
        Assert.True(lev.position.y < 1, "a shot leviathan rises again from below");
    }

    [Fact]
    public void ScoreShowsAsSixDigitsAndAsScoreLine()
    {
        Load(3);
        // One set-duck hit after the start shows 150 on both displays, padded to six digits on
        // ScoreText.
        Do("aim StartPanel", "click", "wait 2.1", "aim SetDuck0", "click");
        string shown = Shown();
        Assert.Contains("ScoreText: 000150", shown);
        Assert.Contains("ScoreDisplay: SCORE: 150", shown);
    }

    [Fact]
    public void JuiceFillsFromScoreDropsTheBarrelAndEmptiesAtTheEnd()
    {
        Load(3);
        DuckJuice juice = Get<DuckJuice>();
        // Two set-duck hits leave the bar at scale 0.3 and local y -0.7; UseSpecial then drops the
        // barrel and plays the juice particles once, and key S empties the bar within 1.1 s.
        Do("aim StartPanel", "click", "wait 2.1", "aim SetDuck0", "click", "aim SetDuck1", "click", "wait 2");
        Assert.Equal(0.3f, juice.juice.localScale.y, 2);
        Assert.Equal(-0.7f, juice.juice.localPosition.y, 2);
        juice.UseSpecial();
        Assert.True(juice.barrelDrop.activeSelf);
        Assert.Equal(1, juice.GetComponent<ParticleSystem>().plays);
        Do("key S", "wait 1.1");
        Assert.Equal(0f, juice.juice.localScale.y, 2);
    }

    [Fact]
    public void RoundEndsWithTheFireballThenTheNamePanelAndStopsEverything()
    {
        Load(3);
        GameMusicSwitch music = Get<GameMusicSwitch>();
        GameObject fire = Obj("EndFireBall");
        // The fireball is still off 87.2 s after the hit and plays within the next 0.2 s; half a
        // second on, the name panel shows 150, spawning has stopped and the menu music is back.
        Do("aim StartPanel", "click", "wait 2.1", "aim SetDuck0", "click", "wait 87.2");
        Assert.False(fire.activeSelf);
        Do("wait 0.2");
        Assert.Equal(1, fire.GetComponentInChildren<ParticleSystem>().plays);
        Do("wait 0.5");
        Assert.True(Obj("NamePanel").activeSelf);
        Assert.Contains("EndScore: 150", Shown());
        Assert.Equal(0, Spawned());
        Assert.True(music.menuMusic.isPlaying);
        Assert.False(music.gameMusic.isPlaying);
        // Leviathan rises are counted by their audio plays, so an unchanged sum over 16 s shows
        // none rose after the end.
        int rises = Object.FindObjectsOfType<Leviathan>(true).Sum(l => l.audioSource.plays);
        Do("wait 16");
        Assert.Equal(0, Spawned());
        Assert.Equal(rises, Object.FindObjectsOfType<Leviathan>(true).Sum(l => l.audioSource.plays));
        Assert.Equal(0f, Obj("TrailerPanel").transform.eulerAngles.z, 1);
        Load(3);
        // Ending early with key S and waiting 88 s raises no fireball and plays the menu music
        // only once.
        Do("aim StartPanel", "click", "wait 2.1", "key S", "wait 88");
        Assert.False(Obj("EndFireBall").activeSelf);
        Assert.Equal(1, Get<GameMusicSwitch>().menuMusic.plays);
    }

    [Fact]
    public void ConfirmedNameIsOnTheBoardAfterTheReloadAndKeyUClearsIt()
    {
        Load(3);
        Assert.Contains("HSName9: AAA", Shown());
        // Letter1 raised twice and Letter2 once spell CBA; after the confirm the overlay is fully
        // faded in by 1.4 s, and the reloaded board shows CBA first with 100.
        Do("aim DuckA(Clone)", "click", "aim StartPanel", "click", "wait 2.1", "key S", "aim Letter1Up", "click", "wait 0.1",
            "aim Letter1Up", "click", "wait 0.1", "aim Letter2Up", "click", "wait 0.1", "aim Confirm", "click", "wait 1.4");
        Assert.Equal(1f, Get<MeshRenderer>("OverlayFade").material.color.a, 1);
        Do("wait 0.2");
        Assert.Contains("HSName0: CBA", Shown());
        Assert.Contains("HSScore0: 000100", Shown());
        // Key U clears the board, so after a reload its top name is the default AAA again.
        Do("key U");
        Load(3);
        Assert.Contains("HSName0: AAA", Shown());
    }

    [Fact]
    public void RoundEndScoresTheCurrentObjectiveRevealsItsMedalAndFaxesCompletion()
    {
        // Medal0 stored at 500 makes objective 1 current: its header shows, and one roof hit then
        // key S stores 1 for Medal1 and plays its particles.
        PlayerPrefs.SetInt("Medal0", 500);
        Load(3);
        Assert.True(Obj("Medal0").activeSelf);
        Assert.False(Obj("Medal1").activeSelf);
        Assert.Contains("FaxHeader: Shoot a roof", Shown());
        AudioSource fax = Get<AudioSource>("FaxMachine"), unlock = Get<AudioSource>("AchievementSystem");
        Do("aim StartPanel", "click", "wait 2.1", "aim Roof", "click", "key S");
        Assert.Equal(1, PlayerPrefs.GetInt("Medal1"));
        Assert.Equal(1, Obj("Medal1").GetComponentInChildren<ParticleSystem>().plays);
        // The unlock sound is held: none by 1.9 s and one by 3.1 s, when the completion paper is
        // at local y 0.3; key P then plays the fax once more.
        Do("wait 1.9");
        Assert.Equal(0, unlock.plays);
        Do("wait 1.2");
        Assert.Equal(1, unlock.plays);
        Assert.Equal(0.3f, Obj("ObjectiveCompletePaper").transform.localPosition.y, 2);
        int faxed = fax.plays;
        Do("key P");
        Assert.Equal(faxed + 1, fax.plays);
    }
}
