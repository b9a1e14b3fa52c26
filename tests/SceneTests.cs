/*
 * Drives the scene through Program.Play and checks walking and idling, the camera's offset, the
 * detection ring, patrol and seek, and the look locks. xUnit makes the class anew for each test,
 * so each test starts from a new Scene.
 */
using UnityEngine;
using Xunit;

public class SceneTests
{
    Scene scene = new Scene();

    static float Turned(Vector3 from, Vector3 to) => System.MathF.Acos(System.Math.Clamp(from.x * to.x + from.y * to.y + from.z * to.z, -1, 1));

    [Fact]
    public void ArrowsWalkTurnAndIdle()
    {
        // An empty line sends only Return, after which the box is shown; the arrows that follow
        // hide it.
        Program.Play("");
        Assert.True(scene.box.gameObject.activeSelf);
        Program.Play("right 20");
        Assert.False(scene.box.gameObject.activeSelf);
        Transform player = scene.player.transform;
        // 20 frames at 5 × 0.02 = 0.1 would be 2.0; the expected 1.9 is one step less.
        Assert.Equal(1.9f, player.position.x, 3);
        Assert.Equal(0, player.position.z, 3);
        Assert.Equal(90, player.eulerAngles.y, 2);
        Assert.Equal("Walking", scene.player.stateName);
        Assert.Equal(0, scene.player.anim.GetFloat("Blend"));
        // Half-length frames: the same speed, 1 unit in 0.2 s.
        Time.deltaTime = 0.01f;
        Program.Play("right 20");
        Time.deltaTime = 0.02f;
        Assert.Equal(2.9f, player.position.x, 3);

        // Holding both left and right leaves the player in place and keeps its heading.
        Program.Play("left right 1");
        Vector3 stopped = player.position;
        Program.Play("left right 5");
        Assert.Equal(stopped.x, player.position.x, 3);
        Assert.Equal(90, player.eulerAngles.y, 2);

        Program.Play("wait 2");
        Assert.Equal("Idle", scene.player.stateName);
        Assert.Equal(0, Vector3.Distance(scene.player.rb.velocity, Vector3.zero));
        Assert.Equal(0.3f, scene.player.anim.GetFloat("Blend"));
    }

    [Fact]
    public void CameraStaysAboveAndBehind()
    {
        Program.Play("up left 15");
        Vector3 offset = scene.camera.transform.position - scene.player.transform.position;
        Assert.Equal(0, Vector3.Distance(offset, new Vector3(0, 4, -3.5f)), 4);
        Assert.Equal(42, scene.camera.transform.eulerAngles.x, 3);
    }

    [Fact]
    public void RingShowsAndTargetsWhoIsInside()
    {
        WordEnemy enemy = scene.enemies[0];
        // Each wait is 2 s. Enemy 0 first comes within 4 of the player, the ring's 3.5 plus its
        // own 0.5, and then leaves again.
        Program.Play("wait 100");
        Assert.True(enemy.displayText.activeSelf);
        Assert.Equal(new[] { enemy.gameObject }, scene.wordManager.targetList);
        Program.Play("wait 100");
        Assert.False(enemy.displayText.activeSelf);
        Assert.Empty(scene.wordManager.targetList);
    }

    [Fact]
    public void EnemyPatrolsInOrderThenSeeksThePlayer()
    {
        Transform enemy = scene.enemies[1].transform.parent;
        AIPatrol patrol = enemy.GetComponent<AIPatrol>();
        LookTowardsComponent look = enemy.GetComponent<LookTowardsComponent>();
        // The points are 2 apart at velocity 2, so each leg takes 50 frames. Starting on point 1,
        // the enemy heads for point 0, then after 55 frames for point 1, and after 105 for point 0
        // again.
        Program.Play("wait 55");
        Assert.Equal(patrol.points[1], patrol.GetCurrentPoint());
        Assert.Equal(patrol.points[1], look.target);
        Program.Play("wait 50");
        Assert.Equal(patrol.points[0], patrol.GetCurrentPoint());

        // The walk ends near the enemy, and ten more frames must bring the enemy closer, with the
        // player as its look target.
        Program.Play("right 85");
        Program.Play("up 10");
        float distance = Vector3.Distance(enemy.position, scene.player.transform.position);
        Program.Play("wait 10");
        Assert.True(Vector3.Distance(enemy.position, scene.player.transform.position) < distance);
        Assert.Equal(scene.player.transform, look.target);
    }

    [Fact]
    public void LookTowardsKeepsLockedAxes()
    {
        Program.Play("wait 1");
        Transform enemy = scene.enemies[0].transform.parent;
        enemy.GetComponent<AIController>().enabled = false;
        LookTowardsComponent look = enemy.GetComponent<LookTowardsComponent>();
        look.target = new GameObject("Aim").transform;

        enemy.rotation = Quaternion.Euler(10, 0, 0);
        look.target.position = enemy.position + new Vector3(5, 3, 0);
        Program.Play("wait 1");
        // Enemy 0 locks X, so its pitch stays 10 while its yaw turns to 90 towards the +x offset.
        Assert.Equal(10, enemy.eulerAngles.x, 2);
        Assert.Equal(90, enemy.eulerAngles.y, 2);

        look.lerp = true;
        enemy.rotation = Quaternion.identity;
        look.target.position = enemy.position + new Vector3(10, 0, 10);
        Program.Play("wait 1");
        Assert.Equal(0, Turned(enemy.forward, Vector3.forward), 3);
        look.lockX = false;
        Program.Play("wait 1");
        // With X still locked, the lerped look leaves the forward unchanged for this level target.
        // Once X is unlocked, one frame turns it by 5 × 0.02 = 0.1 radians.
        Assert.Equal(look.lerpSpeed * Time.deltaTime, Turned(enemy.forward, Vector3.forward), 3);
    }
}
