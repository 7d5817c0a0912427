/*
 * Checks the bullet pool: a shot moves along its line and is gone from Game.All once its life
 * ends, and a 51st shot fired while fifty are in flight adds no bullet.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class BulletTests
{
    static ShmupBullet[] Flying()
    {
        return Game.All<ShmupBullet>().ToArray();
    }

    [Fact]
    public void ABulletFliesForItsLifeThenIsIdleAgain()
    {
        Play.Level();
        Game.Shoot(1, 2, 2, -1, 1);
        Game.Wait(0.5f);
        Vector3 at = Assert.Single(Flying()).transform.position;
        Assert.Equal(2, at.x, 1);
        Assert.Equal(1.5f, at.z, 1);
        // 1.1 s in all must be past a bullet's life, because the list is empty by then.
        Game.Wait(0.6f);
        Assert.Empty(Flying());
    }

    [Fact]
    public void WithAllFiftyInFlightAFurtherShotIsDropped()
    {
        Play.Level();
        for (int i = 0; i < 51; ++i)
        {
            Game.Shoot(0, 0, 1, 0, 5);
        }
        Game.Wait(0.1f);
        Assert.Equal(50, Flying().Length);
    }
}
