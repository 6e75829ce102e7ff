/*
 * Tests the dragon's CarDamage script through sent contacts, direct calls and timed runs. It
 * checks IsFlying against the feet's ground contact, the camera and smoke swap after a fire
 * attack, knockback and bar loss from hits, and the death sequence. Each test starts from a fresh
 * scene that has already run one frame.
 */
using UnityEngine;
using Xunit;

public class DragonTests : SceneTest
{
    CarDamage dragon => scene.DragonDamage;

    [Fact]
    public void IsFlyingFollowsTheGroundContact()
    {
        var feet = scene.DragonFeet.gameObject;
        // Water is not Ground, so the feet stay ungrounded and the dragon should read as flying.
        feet.SendMessage("OnTriggerEnter", scene.Water);
        Engine.Run(0.04f);
        Assert.True(scene.DragonModel.GetBool("IsFlying"));
        feet.SendMessage("OnTriggerEnter", scene.Ground);
        Engine.Run(0.04f);
        Assert.False(scene.DragonModel.GetBool("IsFlying"));
        feet.SendMessage("OnTriggerExit", scene.Ground);
        Engine.Run(0.04f);
        Assert.True(scene.DragonModel.GetBool("IsFlying"));
    }

    [Fact]
    public void FireSwapsTheCamerasAndSmokeForFourSeconds()
    {
        dragon.Fire();
        Assert.Equal("FireAttackFly", scene.DragonModel.state);
        Assert.True(scene.MainCamera.activeSelf && !scene.CarCamera.activeSelf && scene.Smoke.activeSelf);
        // A run of 3.9 s is 195 frames, just short of 4 s after the fire. The next 0.2 s crosses
        // that point.
        Engine.Run(3.9f);
        Assert.True(scene.Smoke.activeSelf);
        Engine.Run(0.2f);
        Assert.True(!scene.MainCamera.activeSelf && scene.CarCamera.activeSelf && !scene.Smoke.activeSelf);
    }

    [Fact]
    public void EnemyFootLaunchesAndHurtsAndBulletsHurt()
    {
        var body = scene.Dragon.GetComponent<Rigidbody>();
        scene.Enemy.transform.forward = new Vector3(1f, 0f, 0f);
        scene.Dragon.SendMessage("OnTriggerEnter", scene.EnemyFoot);
        // The host's AddForce adds force × 0.02 / mass. With mass 1 and the enemy's forward set to
        // (1, 0, 0), one push gives forward × 0.02 on x and up × 0.02 on y.
        Assert.Equal(dragon.forward * Time.fixedDeltaTime, body.velocity.x, 1);
        Assert.Equal(dragon.up * Time.fixedDeltaTime, body.velocity.y, 1);
        Assert.Equal(0.98f, scene.DragonBar.fillAmount, 4);
        scene.Dragon.SendMessage("OnTriggerEnter", scene.Bullet);
        // The y velocity still equals a single push, so the bullet is expected to add no lift. The
        // bar drops another 0.02, while the controls stay shown.
        Assert.Equal(dragon.up * Time.fixedDeltaTime, body.velocity.y, 1);
        Assert.Equal(0.96f, scene.DragonBar.fillAmount, 4);
        Assert.True(scene.Controls.activeSelf);
    }

    [Fact]
    public void DeathLosesAndFreezesTimeFiveSecondsLater()
    {
        // A damage of 1 is expected to empty the bar, which leads to Death, the sound, the
        // controls hidden and a loss 5 s later.
        dragon.TakeDamage(1f, Vector3.zero);
        Assert.Equal("Death", scene.DragonModel.state);
        Assert.True(scene.Dragon.GetComponent<AudioSource>().isPlaying);
        Assert.False(scene.Controls.activeSelf);
        AssertLosesAfter(5f);
    }
}
