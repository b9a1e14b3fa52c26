/*
 * Checks that a typed word throws one attack at each targeted enemy, and that only a rhyming word
 * gets its enemy destroyed. Each test builds a new Scene, walks the player right for 90 frames
 * towards enemies 1 and 2, and gives them the words Knee and Sad.
 */
using UnityEngine;
using Xunit;

public class AttackTests
{
    Scene scene = new Scene();
    WordEnemy knee, sad;

    public AttackTests()
    {
        Program.Play("right 90");
        knee = scene.enemies[1];
        sad = scene.enemies[2];
        knee.GetComponent<WordComponent>().word = HardCodedWord.Knee;
        sad.GetComponent<WordComponent>().word = HardCodedWord.Sad;
    }

    static int Attacks() => Object.FindObjectsOfType<WordAttack>().Length;

    [Fact]
    public void RhymeDestroysOnlyItsEnemy()
    {
        GameObject kneeRoot = knee.transform.parent.gameObject;
        Program.Play("FEE");
        // One attack per target, and there are two targets.
        Assert.Equal(2, Attacks());
        Assert.False(scene.box.gameObject.activeSelf);
        Assert.Equal("", scene.box.text);
        // A second throw at the same targets: the attack whose enemy is already gone goes too.
        Program.Play("FEE");
        Program.Play("wait 80");
        // == null holds once the object is destroyed, through Object's equality.
        Assert.True(kneeRoot == null);
        Assert.True(sad != null);
        Assert.Equal(new[] { sad.gameObject }, scene.wordManager.targetList);
        Assert.Equal(0, Attacks());
    }

    [Fact]
    public void NoRhymeOrEmptyBoxDestroysNothing()
    {
        Program.Play("");
        Assert.Equal(0, Attacks());
        Program.Play("xyz");
        Assert.Equal(2, Attacks());
        Program.Play("wait 80");
        Assert.True(knee != null && sad != null);
        Assert.Equal(2, scene.wordManager.targetList.Count);
        Assert.Equal(0, Attacks());
    }
}
