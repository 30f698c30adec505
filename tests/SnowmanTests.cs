/*
 * Checks the snowman's throwing against a target 4 units away, and its life, knockback and
 * removal, frame by frame through Engine.Frame.
 */
using UnityEngine;
using Xunit;

// The engine's scene is one for all, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class SnowmanTests
{
    readonly Scene scene = new Scene();

    [Fact]
    public void ThrowsOnEnteringRangeThenEveryFireRateTheWayItFaces()
    {
        scene.Snowman.transform.localScale = new Vector3(-1, 1, 1);
        Engine.Frame(0.5f);
        var snowball = Assert.Single(Scene.Snowballs());
        // The snowball is created during this frame's Updates, after the behaviour list was taken,
        // so it has not yet moved from its spawn point.
        Assert.Equal(new Vector3(-0.5f, -0.2f), snowball.transform.position);
        Engine.Frame(0.75f);
        Assert.Single(Scene.Snowballs());
        // In the next frame the snowball's own Update carries it further left, the way the flipped
        // scale faces.
        Assert.True(snowball.transform.position.x < -0.5f);
        Engine.Frame(0.25f);
        // The second throw lands one FireRate second after the first: 0.75 plus 0.25.
        Assert.Equal(2, Scene.Snowballs().Length);
    }

    [Fact]
    public void ThrowsNoneWhileTargetIsOutOfRange()
    {
        scene.Target.transform.position = new Vector3(10, 0);
        Engine.Frame(1);
        Assert.Empty(Scene.Snowballs());
    }

    [Fact]
    public void HitCostsLifeAndPushesByItsSignButNotWhileInvincible()
    {
        var body = scene.Snowman.GetComponent<Rigidbody2D>();
        scene.Snowman.ApplyDamage(-2);
        scene.Snowman.ApplyDamage(-2);
        // The second hit comes before any time passes, so only the first one costs life.
        Assert.Equal(1, scene.Snowman.life);
        // AddForce adds the force times 0.02 to the velocity, so the signs show the direction of
        // the push.
        Assert.True(body.velocity.x < 0 && body.velocity.y > 0);
        Engine.Frame(0.1f);
        scene.Snowman.ApplyDamage(0.5f);
        Assert.Equal(0.5f, scene.Snowman.life);
        Assert.True(body.velocity.x > 0);
    }

    [Fact]
    public void IsDestroyedOnceLifeIsGoneAndThrowsNoMore()
    {
        scene.Snowman.life = 0;
        Engine.Frame(0.5f);
        // Destroy only queues the snowman, and the frame's end takes it out.
        Assert.Empty(UnityEngine.Object.FindObjectsOfType<SnowmanScript>());
        Engine.Frame(2);
        // Only the snowball thrown before the snowman was removed remains.
        Assert.Single(Scene.Snowballs());
    }
}
