using UnityEngine;
using Xunit;

public class CombatTests
{
    [Fact]
    public void ShellHitsTankAndCountsKill()
    {
        Play.Start("Level 1");
        Play.Shoot(Play.PlayerShell, new Vector3(0, 0, 30), new Vector3(0, 0, 40));
        Host.Run(0.5f);
        Assert.Equal(1, GameControllerScript.tankDestroyedCount);
        Assert.Equal(5, GameControllerScript.xpPoint);
        Assert.Equal(0, Play.Find("Tank 0").transform.childCount);
    }
}
