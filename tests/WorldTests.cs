/*
 * Tests the car's health bar and lose screen, the spawner's timed copies of the car, the camera
 * switch's toggle and the tip's timed display. Everything is driven through direct calls and
 * Engine.Run time. Times count from the 0.02 s that the scene setup already ran.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class WorldTests : SceneTest
{
    [Fact]
    public void CarDamageFillsTheBarByFractionAndLosesAtZero()
    {
        // The assertions imply a full bar of 100: damage of 25 leaves 0.75, and 75 more empties it
        // and loses.
        scene.CarScript.CarDamage(25f, Vector3.zero);
        Assert.Equal(0.75f, scene.CarBar.fillAmount);
        Assert.False(scene.YouLose.activeSelf);
        scene.CarScript.CarDamage(75f, Vector3.zero);
        Assert.True(scene.YouLose.activeSelf);
        Assert.True(scene.Car.GetComponent<ParticleSystem>().isPlaying);
    }

    [Fact]
    public void SpawnerCopiesTheCarAtTheSpawnPointsEverySpawnTime()
    {
        // No copy exists at 2.92 s, and twenty exist by 60.12 s, which fits one copy every 3 s
        // from 3 s to 60 s.
        Engine.Run(2.9f);
        Assert.Single(GameObject.FindGameObjectsWithTag("Car"));
        Engine.Run(57.2f);
        // Skip(1) drops the original car, which joined the scene list first.
        var cars = GameObject.FindGameObjectsWithTag("Car").Skip(1).ToList();
        Assert.Equal(20, cars.Count);
        Assert.All(cars, car => Assert.Equal(20f, car.transform.position.z));
        Assert.Equal(new[] { -5f, 5f }, cars.Select(c => c.transform.position.x).Distinct().OrderBy(x => x));
    }

    [Fact]
    public void CameraSwitchShowsTheMainCameraFirstThenSwaps()
    {
        scene.CameraSwitch.OnClick();
        Assert.True(scene.MainCamera.activeSelf && !scene.CarCamera.activeSelf);
        scene.CameraSwitch.OnClick();
        Assert.True(!scene.MainCamera.activeSelf && scene.CarCamera.activeSelf);
    }

    [Fact]
    public void TipShowsFromFiveToEightSeconds()
    {
        // The tip should be off at 4.92 s, on at 5.12 s and 7.92 s, and off again at 8.12 s.
        Engine.Run(4.9f);
        Assert.False(scene.CameraTip.activeSelf);
        Engine.Run(0.2f);
        Assert.True(scene.CameraTip.activeSelf);
        Engine.Run(2.8f);
        Assert.True(scene.CameraTip.activeSelf);
        Engine.Run(0.2f);
        Assert.False(scene.CameraTip.activeSelf);
    }
}
