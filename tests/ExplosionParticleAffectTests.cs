/*
 * Checks that only the active train hitting the barrier sets the static crash flag and shows the
 * explosion, that a crash stops level 3 from completing or unlocking level 4, and that starting a
 * level again clears the flag.
 */
using UnityEngine;
using Xunit;

public class ExplosionParticleAffectTests
{
    // The train hitting the barrier shows the explosion, and the level does not complete.
    [Fact]
    public void CrashIntoTheBarrierBlocksCompletion()
    {
        Scene scene = Levels.Start(3, 2);
        scene.Play(true, frame => { });

        Assert.True(ExplosionParticleAffect.IsBarrierCollide);
        Assert.True(scene.Barrier.Explosion.activeSelf);
        Assert.False(scene.Handler.LevelCmpltPanel.activeSelf);
        Assert.Equal("", PlayerPrefs.GetString("Level_unlock4"));
    }

    [Fact]
    public void AnotherObjectHittingTheBarrierIsNoCrash()
    {
        Scene scene = Levels.Start(3, 2);
        scene.Crash(new GameObject("Wagon"));

        Assert.False(ExplosionParticleAffect.IsBarrierCollide);
        Assert.False(scene.Barrier.Explosion.activeSelf);
    }

    [Fact]
    public void NewLevelStartsWithNoCrash()
    {
        Scene crashed = Levels.Start(3, 2);
        crashed.Crash(crashed.ActiveTrain);
        // Only this second start can clear the flag, since the crash left it set on the static
        // field.
        Levels.Start(3, 2);

        Assert.False(ExplosionParticleAffect.IsBarrierCollide);
    }
}
