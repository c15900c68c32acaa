/*
 * Checks two input paths in scene 3: a click on a tree plays its child particles once near the hit
 * point, and after a reload each magnet pull or tap fires exactly one shot.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class HitParticleAndInputTests : Play
{
    [Fact]
    public void ParticlesMeantForTheHitPointPlayThere()
    {
        Load(3);
        Do("aim Tree1", "click");
        ParticleSystem leaves = Obj("Tree1").GetComponentInChildren<ParticleSystem>();
        Assert.Equal(1, leaves.plays);
        Assert.Equal(-17f, leaves.transform.position.x, 1);
    }

    [Fact]
    public void TapsAndMagnetFireOncePerPressAfterGameReloads()
    {
        Load(3);
        Do("key S", "aim Confirm", "click", "wait 2");
        // The magnet event is static and keeps subscribers across scenes, so a single log line
        // here shows the request was handled once after the reload.
        string log = Printed(() => Do("magnet", "wait 0.2", "tap", "wait 0.2", "tap"));
        Assert.Single(Regex.Matches(log, "recieved request from Magnetsensor"));
        Assert.Equal((2, 1), (Get<AudioSource>("LeftGun").plays, Get<AudioSource>("RightGun").plays));
    }
}
