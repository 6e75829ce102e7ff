/*
 * Tests CharacterScript through held keys, axes, direct attack calls and sent contacts. The jumps
 * and the c lift are measured as pushes on the player's Rigidbody and walking as a change of
 * position. The tests also cover animator states on both the player and its dragon model, the
 * water particles, health steps per hit until death, and the ball's kick window. The host's simple
 * component rules make the expected numbers exact: velocity grows by force × 0.02 per push with
 * mass 1, and Play sets state at once.
 */
using UnityEngine;
using Xunit;

public class PlayerTests : SceneTest
{
    CharacterScript player => scene.Player;
    Rigidbody body => player.GetComponent<Rigidbody>();

    [Fact]
    public void SpaceJumpsOncePerPress()
    {
        Input.Press("space");
        Engine.Run(0.1f);
        Assert.True(scene.PlayerModel.GetBool("Jump"));
        // Space is held through all five frames but counts as pressed only in the first, so the
        // velocity is one push, jumpForce × 0.02.
        Assert.Equal(player.jumpForce * Time.fixedDeltaTime, body.velocity.y, 3);
        Input.Release("space");
        Input.Press("space");
        // This run plays two frames, with FixedUpdate only in the second, while the new press is
        // visible only in the first. The test expects exactly one further push.
        Engine.Run(0.02f, 2);
        Assert.Equal(2f * player.jumpForce * Time.fixedDeltaTime, body.velocity.y, 3);
    }

    [Fact]
    public void XTransforms()
    {
        Input.Press("x");
        Engine.Run(0.02f);
        Assert.Equal("Transform", scene.PlayerModel.state);
    }

    [Fact]
    public void AttackButtonsPlayTheirStates()
    {
        // The attacks are called directly and set both animators' states at once, with no frame
        // run in between.
        player.KickAttack();
        Assert.Equal(("Kick", "Kick"), (player.dragonAnim.state, scene.PlayerModel.state));
        player.PunchAttack();
        Assert.Equal(("Attack", "Punch"), (player.dragonAnim.state, scene.PlayerModel.state));
        player.jump();
        Assert.Equal("Jump", player.dragonAnim.state);
    }

    [Fact]
    public void WaterStartsAndGroundStopsTheParticles()
    {
        var particles = player.GetComponent<ParticleSystem>();
        // The particles switch on the contact itself, with no frame in between.
        player.gameObject.SendMessage("OnTriggerEnter", scene.Water);
        Assert.True(particles.isPlaying);
        player.gameObject.SendMessage("OnTriggerEnter", scene.Ground);
        Assert.False(particles.isPlaying);
    }

    [Fact]
    public void WalkingMovesTheBodyByInputSpeedAndTime()
    {
        var start = new Vector3(7f, 0f, 2f);
        player.transform.position = start;
        // With both axes at 0, half a second of frames leaves the body where it was and with no
        // velocity.
        Engine.Run(0.5f);
        Assert.Equal(start, player.transform.position);
        Assert.Equal(Vector3.zero, body.velocity);
        Input.SetAxis("Horizontal", -0.5f);
        Input.SetAxis("Vertical", 1f);
        // The expected shift is axis × speed × 1 s: x falls by half of speed and z rises by speed.
        // For example, a speed of 6 would move the body from (7, 0, 2) to (4, 0, 8).
        Engine.Run(1f);
        Assert.Equal(7f - 0.5f * player.speed, player.transform.position.x, 3);
        Assert.Equal(2f + player.speed, player.transform.position.z, 3);
        Assert.Equal((1f, 1f), (player.dragonAnim.GetFloat("Walk"), scene.PlayerModel.GetFloat("Speed")));
    }

    [Fact]
    public void HoldingCRaisesTheBody()
    {
        Input.Press("c");
        Engine.Run(0.04f);
        // C is held the whole time, so each of the two frames is expected to add one push.
        Assert.Equal(2f * player.jumpForce * Time.fixedDeltaTime, body.velocity.y, 3);
    }

    [Fact]
    public void HitsTakeHealthAndBarDownInStepUntilDeath()
    {
        var hit = player.gameObject;
        // Each enemy punch is expected to take 0.1 of health and play the hit states and sound.
        hit.SendMessage("OnTriggerEnter", scene.EnemyPunch);
        Assert.Equal(("HitImpact", "HitReaction"), (player.dragonAnim.state, scene.PlayerModel.state));
        Assert.True(player.GetComponent<AudioSource>().isPlaying);
        Assert.Equal(0.9f, player.currentHealth, 4);
        // A bullet arrives as a collision rather than a trigger and takes another 0.1. The bar
        // shows the same fraction as the health.
        hit.SendMessage("OnCollisionEnter", new Collision(scene.Bullet.gameObject));
        Assert.Equal(0.8f, player.currentHealth, 4);
        Assert.Equal(player.currentHealth, scene.PlayerBar.fillAmount, 4);
        // Seven more punches take health from 0.8 to 0.1 and keep the controls. The next punch
        // reaches 0 and kills.
        for (int punch = 0; punch < 7; punch++) hit.SendMessage("OnTriggerEnter", scene.EnemyPunch);
        Assert.True(scene.Controls.activeSelf);
        hit.SendMessage("OnTriggerEnter", scene.EnemyPunch);
        Assert.Equal(("Death", "Death"), (player.dragonAnim.state, scene.PlayerModel.state));
        Assert.False(scene.Controls.activeSelf);
        AssertLosesAfter(3f);
    }

    [Fact]
    public void FootLaunchesTheBallOnlyDuringAKick()
    {
        var ball = scene.Ball.GetComponent<Rigidbody>();
        var kick = scene.Ball.GetComponent<AddForce>();
        player.transform.forward = new Vector3(1f, 0f, 0f);
        // A foot contact before any kick must leave the ball still.
        scene.Ball.SendMessage("OnTriggerEnter", scene.Foot);
        player.KickAttack();
        Engine.Run(0.02f);
        // A contact from a tag other than Foot leaves the ball still, even during the kick.
        scene.Ball.SendMessage("OnTriggerEnter", scene.EnemyPunch);
        Assert.Equal(Vector3.zero, ball.velocity);
        scene.Ball.SendMessage("OnTriggerEnter", scene.Foot);
        // With the player's forward at (1, 0, 0), the kick is one push of forward × kick.forward
        // plus up × kick.up.
        Assert.Equal(kick.forward * Time.fixedDeltaTime, ball.velocity.x, 2);
        Assert.Equal(kick.up * Time.fixedDeltaTime, ball.velocity.y, 2);
        ball.velocity = Vector3.zero;
        // After 1.1 s more, the kick window is expected to be over, so the foot no longer moves
        // the ball.
        Engine.Run(1.1f);
        scene.Ball.SendMessage("OnTriggerEnter", scene.Foot);
        Assert.Equal(Vector3.zero, ball.velocity);
    }
}
