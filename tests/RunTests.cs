using System.Diagnostics;
using UnityEngine;
using Xunit;

public class RunTests : Play
{
    [Fact]
    public void ARunSpawnsAnimalsAndRaisesDifficultyAndSpeed()
    {
        StartRun();
        Stopwatch watch = Stopwatch.StartNew();
        float speed = Player.FixedSpeed;
        Frames(1000);
        System.Console.WriteLine("1000 frames: " + watch.ElapsedMilliseconds);
        Assert.NotNull(Spawned<Sheep>());
        Assert.Equal(2, LevelManager.Instance.DifficultyLevel);
        Assert.True(Player.FixedSpeed > speed);
    }
}
