/*
 * Pins single rules of the round in scene 3 by calling game components directly instead of through
 * input: the high-score board, spawner cap and bosses, objective progress, medal display,
 * achievement stats, duck juice, gun cooldown, hit bases, the car's blast box and the name
 * letters. The RoundPlay helpers read private fields and count active pooled objects, so each rule
 * can be checked where it is kept.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RoundRuleTests : RoundPlay
{
    [Fact]
    public void HighScoresStaySortedAndOnlyABetterScoreThanTheTenthGetsOn()
    {
        Load(3);
        ScorePlayerprefs board = Get<ScorePlayerprefs>();
        // With P1..P10 at 100..1000 the board is full; TIE at 100 only equals tenth place, so P1
        // stays last, while 550 goes between P6 and P5 and pushes P1 off.
        for (int i = 1; i <= 10; i++) board.AddNewScore(i * 100, "P" + i);
        board.AddNewScore(100, "TIE");
        Assert.Equal("P1", board.GetHighscoreName(9));
        board.AddNewScore(550, "MID");
        Assert.Equal(new[] { "P10", "P9", "P8", "P7", "P6", "MID", "P5", "P4", "P3", "P2" }, Enumerable.Range(0, 10).Select(board.GetHighscoreName));
        // Slot 5 now holds MID, shown padded to six digits.
        Assert.Equal("000550", Get<TextMesh>("HSScore5").text);
    }

    [Fact]
    public void SpawnerHoldsAtTheCapSlowsWithTheRatioAndTakesBossesFromTheThirdPool()
    {
        Load(3);
        SpawnController spawner = SpawnController.getInstance();
        // Ten ducks already active from the first two pools leave the active count at 10 after
        // StartGame, with the interval at 1.
        for (int i = 0; i < 10; i++) spawner.pools[i % 2].GetPooledObject().SetActive(true);
        spawner.StartGame();
        Assert.Equal(10, Spawned());
        Assert.Equal(1f, spawner.spawnInterval, 3);
        spawner.StopGame();
        Do("wait 1");
        Assert.Equal(10f, Field<float>(spawner, "baseCap"));
        Random.InitState(14); // first value 0.04, under the 8% boss chance
        spawner.StartGame();
        // With this seed StartGame takes one object from the third pool and sets the interval to
        // 0.3.
        Assert.Equal(1, spawner.pools[2].GetActiveCount());
        Assert.Equal(0.3f, spawner.spawnInterval, 3);
    }

    [Fact]
    public void ThresholdObjectiveNeedsItInOneRoundProgressiveOneAddsUp()
    {
        Load(3);
        // 400 in one round leaves objective 0's stored value at 0.
        GameScore.getInstance().AddToScore(400);
        GameController.getInstance().StopGame();
        Assert.Equal(0, PlayerPrefs.GetInt("Medal0"));
        // Objectives 0 to 4 are marked done with 500 and objective 5 starts at 3; two tree hits in
        // the next round raise it to 5 and show its medal.
        for (int i = 0; i < 5; i++) PlayerPrefs.SetInt("Medal" + i, 500);
        PlayerPrefs.SetInt("Medal5", 3);
        Load(3);
        Do("aim Tree1", "click", "wait 0.1", "aim Tree2", "click");
        GameController.getInstance().StopGame();
        Assert.Equal(5, PlayerPrefs.GetInt("Medal5"));
        Assert.True(Obj("Medal5").activeSelf);
    }

    [Fact]
    public void EarnedMedalsShowAtStartAndTheCartridgeOnlyWithObjectiveSeven()
    {
        Load(3);
        Assert.False(Obj("Cartridge").activeSelf);
        // With objectives 0 to 6 at 2000, Medal6 shows and Medal7 does not, the header names the
        // next objective and the cartridge is active.
        for (int i = 0; i < 7; i++) PlayerPrefs.SetInt("Medal" + i, 2000);
        Load(3);
        Assert.True(Obj("Medal6").activeSelf);
        Assert.False(Obj("Medal7").activeSelf);
        Assert.Contains("FaxHeader: Find the cartridge", Shown());
        Assert.True(Obj("Cartridge").activeSelf, "objective 7 shows the cartridge");
    }

    [Fact]
    public void ExplosionStatKeepsTheBestBlastAndMissStreakResetsOnlyBelowThirty()
    {
        // Objectives 0 to 3 are done, so Medal4 takes the explosion stat at the stop: the best
        // single blast, 3, not the total of 4.
        for (int i = 0; i < 4; i++) PlayerPrefs.SetInt("Medal" + i, 500);
        Load(3);
        Achievements a = Achievements.Instance;
        a.f_AddExplosionStats("barrel", 3);
        a.f_AddExplosionStats("barrel", 1);
        GameController.getInstance().StopGame();
        Assert.Equal(3, PlayerPrefs.GetInt("Medal4"));
        // A streak of 29 resets to 0, while one of 30 is kept.
        a.shotstreakMissed = 29;
        a.f_ResetShootnmiss();
        Assert.Equal(0, a.shotstreakMissed);
        a.shotstreakMissed = 30;
        a.f_ResetShootnmiss();
        Assert.Equal(30, a.shotstreakMissed);
    }

    [Fact]
    public void JuiceFillsInWholeUnitsNeedsMoreThanTheCostAndStopsAtTheMax()
    {
        Load(3);
        GameController game = GameController.getInstance();
        game.StartGame();
        game.StopGame();
        game.StartGame();
        DuckJuice juice = Get<DuckJuice>();
        GameScore score = GameScore.getInstance();
        // 249, 49 and 50 add to 348 and leave the bar at 0.25; UseSpecial then drops no barrel,
        // and after 5000 more points and two uses the bar sits at 0.5.
        score.AddToScore(249);
        score.AddToScore(49);
        score.AddToScore(50);
        Do("wait 2");
        Assert.Equal(0.25f, juice.juice.localScale.y, 3);
        juice.UseSpecial();
        Assert.False(juice.barrelDrop.activeSelf);
        score.AddToScore(5000);
        juice.UseSpecial();
        juice.UseSpecial();
        Do("wait 2");
        Assert.Equal(0.5f, juice.juice.localScale.y, 3);
    }

    [Fact]
    public void GunWaitsForItsCooldownAndStaysSilentInTheHolster()
    {
        Load(3);
        Gun gun = Get<Gun>("LeftGun");
        // A shot succeeds, one 0.05 s later is refused and one at 0.12 s in total goes through, so
        // the cooldown ends between those times.
        Assert.True(gun.DoFire());
        Do("wait 0.05");
        Assert.False(gun.DoFire());
        Do("wait 0.07");
        Assert.True(gun.DoFire());
        Do("wait 0.12");
        // Tagged Holster, the holder keeps the gun from firing even after the cooldown.
        Obj("LeftHolder").tag = "Holster";
        Assert.False(gun.DoFire());
    }

    [Fact]
    public void BaseKillsOnceIgnoresLaterHitsAndResetRestoresHealthAndEffects()
    {
        Load(3);
        HFX_Base duck = Obj("SpawnerPool").GetComponentInChildren<HFX_Base>(), roof = Get<HFX_Base>("Roof");
        // Two 30-point hits score 100 once and count one kill, so a dead base ignores later hits.
        duck.DoHit(30, default);
        duck.DoHit(30, default);
        Assert.Equal(100, GameScore.getInstance().GetScore());
        Assert.Equal(1, Stat("duckKilledThisRound"));
        roof.DoHit(20, default);
        roof.DoHit(20, default);
        // Reset restores the roof's 20 health; the animator holds one Hit and one Reset trigger,
        // so the second hit fired no trigger.
        roof.Reset();
        Assert.Equal(20f, roof.health);
        Assert.Equal(new[] { "Hit", "Reset" }, Get<Animator>("Roof").triggers);
    }

    [Fact]
    public void CarBlastHitsADuckInsideItsBoxAndNoneBesideOrNearer()
    {
        Load(3);
        ObjectPool pool = Get<ObjectPool>("DuckPoolA");
        Vector3[] at = { new Vector3(12, 3, 0), new Vector3(12, 3, 8), new Vector3(4, 3, 0) };
        HFX_Base[] ducks = at.Select(p =>
        {
            GameObject d = pool.GetPooledObject();
            d.SetActive(true);
            HFX_Base b = d.GetComponentInChildren<HFX_Base>();
            b.transform.position = p;
            return b;
        }).ToArray();
        HFX_RadialDamageBox car = Get<HFX_RadialDamageBox>("Car");
        car.damage = 15;
        car.Hit(20, Obj("Car").transform.position);
        // 15 damage leaves the duck at (12, 3, 0) with 5 of 20 health, while the ducks beside it
        // at z 8 and nearer at x 4 are untouched.
        Assert.Equal(new[] { 5f, 20f, 20f }, ducks.Select(d => d.health));
    }

    [Fact]
    public void LetterWrapsFromAToZAndBack()
    {
        Load(3);
        SetLetter letter = Get<SetLetter>("Letter1");
        // Stepping down from A wraps to Z, and stepping up from Z wraps back to A.
        letter.ChangeLetter(false);
        Assert.Equal("Z", letter.GetComponent<TextMesh>().text);
        letter.ChangeLetter(true);
        Assert.Equal("A", letter.GetComponent<TextMesh>().text);
    }
}
