/*
 * Checks word rhymes and HealthComponent arithmetic on single objects made without a Scene.
 */
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Engine, Time and Input state is static and shared by all tests, hence parallel runs are turned
/// off above.
/// </summary>
public class RuleTests
{
    [Fact]
    public void OnlyThePairsRhyme()
    {
        WordComponent word = new GameObject("Word").AddComponent<WordComponent>();
        HardCodedWord[,] pairs = { { HardCodedWord.Bad, HardCodedWord.Sad }, { HardCodedWord.Fee, HardCodedWord.Knee }, { HardCodedWord.Hate, HardCodedWord.Late } };
        for (int i = 0; i < 3; i++)
            for (int side = 0; side < 2; side++)
            {
                word.word = pairs[i, side];
                Assert.True(word.IsRhyme(pairs[i, 1 - side]));
                Assert.False(word.IsRhyme(pairs[i, side]));
                // (i + 1) % 3 wraps the last pair round to the first.
                Assert.False(word.IsRhyme(pairs[(i + 1) % 3, side]));
                Assert.False(word.IsRhyme(pairs[(i + 1) % 3, 1 - side]));
            }
    }

    [Fact]
    public void HealthClampsAboveOnlyAndKeepsProportion()
    {
        HealthComponent health = new GameObject("Health").AddComponent<HealthComponent>();
        health.SetMax(100);
        health.SetCurrent(150);
        Assert.Equal(1f, health.GetFraction());
        health.SetCurrent(50);
        Assert.Equal(0.5f, health.GetFraction());
        health.Increase(70);
        Assert.Equal(1f, health.GetFraction());
        health.Decrease(120);
        // Decrease is not clamped below: 100 − 120 = −20 of 100 gives −0.2.
        Assert.Equal(-0.2f, health.GetFraction(), 3);
        Assert.True(health.IsDead());
        health.SetCurrent(50);
        // With true, 50 of 100 becomes 40 of 80, keeping 0.5; without it, below, 40 of 100 gives
        // 0.4.
        health.SetMax(80, true);
        Assert.Equal(0.5f, health.GetFraction());
        Assert.False(health.IsDead());
        health.SetMax(100);
        Assert.Equal(0.4f, health.GetFraction());
    }
}
