/*
 * Fires the left gun straight at a freshly activated pooled duck's body and checks that the
 * raycast hit scores 100, drains the body's health and keeps the duck tag, and that the duck is
 * inactive 5.2 s later.
 */
using UnityEngine;
using Xunit;

public class FirstShotTest : Play
{
    [Fact]
    public void GunShotThroughRaycastHitsDuckBaseScoresAndKills()
    {
        Load(3);
        GameObject duck = Get<ObjectPool>("DuckPoolA").GetPooledObject();
        duck.SetActive(true);
        Engine.Frame();
        Gun gun = Get<Gun>("LeftGun");
        Vector3 body = duck.transform.GetChild(0).position;
        gun.tip.LookAt(body);
        Assert.True(gun.DoFire());
        Assert.Equal(100, GameScore.getInstance().GetScore());
        Assert.True(duck.GetComponentInChildren<HFX_Base>().health <= 0);
        Assert.Equal("duck", duck.tag);
        Engine.Run(5.2f);
        Assert.False(duck.activeSelf);
    }
}
