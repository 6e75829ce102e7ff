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
        Assert.Equal(player.jumpForce * Time.fixedDeltaTime, body.velocity.y, 3);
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
        player.gameObject.SendMessage("OnTriggerEnter", scene.Water);
        Assert.True(particles.isPlaying);
        player.gameObject.SendMessage("OnTriggerEnter", scene.Ground);
        Assert.False(particles.isPlaying);
    }
}
