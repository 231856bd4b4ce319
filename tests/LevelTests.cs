using UnityEngine;
using Xunit;

public class LevelTests : Play
{
    [Fact]
    public void SwipeLeftSteersTheFallingPlayer()
    {
        Load("Level1");
        Transform player = Scenes.Find("Player").transform;
        Scenes.Swipe(-200, 0);
        Vector3 before = player.position;
        Scenes.Wait(1);
        Assert.Equal(-60, player.position.y - before.y, 2);
        Assert.Equal(-5, player.position.x - before.x, 2);
        Assert.Equal(0, player.position.z, 2);
    }
}
