/*
 * Builds the scene by hand and wires each script's public fields to the objects it uses. The
 * trigger bodies carry only a tag and a Collider. The screens are given a chosen starting active
 * state. Then come the health bars and the player, ball, dragon, car, spawner, camera switch and
 * tip objects. Every new GameObject joins the engine's shared scene list, which Engine.Reset
 * clears, so callers reset before constructing. The example and the tests keep the instance to
 * reach the objects they drive and inspect.
 */
using UnityEngine;
using UnityEngine.UI;

// The game's scene as the host makes it: its objects, with the scripts' fields wired as the scene holds them.
public class Scene
{
    public GameObject Enemy, Ball, Dragon, Car, MainCamera, CarCamera, Smoke, CameraTip, Controls, YouLose;
    /// <summary>
    /// These are the other parties of sent contacts. Each one sits on its own object, named and
    /// tagged alike.
    /// </summary>
    public Collider Foot, EnemyFoot, EnemyPunch, Bullet, Water, Ground;
    public CharacterScript Player;
    public Animator PlayerModel, DragonModel;
    public DragonGrounded DragonFeet;
    public CarDamage DragonDamage;
    public CarScript CarScript;
    public CameraSwitchTransformer CameraSwitch;
    public Image PlayerBar, DragonBar, CarBar;

    public Scene()
    {
        Foot = Body("Foot");
        EnemyFoot = Body("EFoot");
        EnemyPunch = Body("EPunch");
        Bullet = Body("Bullet");
        Water = Body("Water");
        Ground = Body("Ground");
        // The starting states matter to the tests: MainCamera, Smoke, CameraTip and YouLose begin
        // off, while CarCamera and Controls begin on.
        MainCamera = Screen("MainCamera", false);
        CarCamera = Screen("CarCamera", true);
        Smoke = Screen("Smoke", false);
        CameraTip = Screen("CameraTip", false);
        Controls = Screen("Controls", true);
        YouLose = Screen("YouLose", false);
        PlayerBar = new GameObject("PlayerBar").AddComponent<Image>();
        DragonBar = new GameObject("DragonBar").AddComponent<Image>();
        CarBar = new GameObject("CarBar").AddComponent<Image>();

        Enemy = new GameObject("Enemy");
        Enemy.AddComponent<Animator>();
        // The enemy carries EnemyScript here. It also gets EnemyAnimationScript below, which is
        // handed to the player together with the enemy object itself.
        Enemy.AddComponent<EnemyScript>();

        var player = new GameObject("Player");
        player.AddComponent<Rigidbody>();
        PlayerModel = player.AddComponent<Animator>();
        player.AddComponent<AudioSource>();
        player.AddComponent<ParticleSystem>();
        Player = player.AddComponent<CharacterScript>();
        // The player's dragon animator lives on its own object, so its state is read apart from
        // PlayerModel.
        Player.dragonAnim = new GameObject("PlayerDragonModel").AddComponent<Animator>();
        Player.enemy = Enemy.AddComponent<EnemyAnimationScript>();
        Player.en = Enemy;
        Player.Controls = Controls;
        Player.YouLose = YouLose;
        Player.HealthBar = PlayerBar;

        Ball = new GameObject("Ball");
        Ball.AddComponent<Rigidbody>();
        var kick = Ball.AddComponent<AddForce>();
        kick.ch = player;
        kick.target = player.transform;

        Dragon = new GameObject("Dragon");
        Dragon.AddComponent<Rigidbody>();
        DragonModel = Dragon.AddComponent<Animator>();
        Dragon.AddComponent<AudioSource>();
        DragonDamage = Dragon.AddComponent<CarDamage>();
        // The dragon's feet are a separate object, so ground contacts must be sent to the feet,
        // not to the dragon.
        DragonFeet = new GameObject("DragonFeet").AddComponent<DragonGrounded>();
        DragonDamage.isgrounded = DragonFeet;
        DragonDamage.DragonAnim = DragonModel;
        DragonDamage.cameraCub1 = MainCamera;
        DragonDamage.cameraCub2 = CarCamera;
        DragonDamage.smokeParticle = Smoke;
        DragonDamage.Youlose = YouLose;
        DragonDamage.Controls = Controls;
        DragonDamage.HealthBar = DragonBar;
        DragonDamage.target = Enemy.transform;

        // The Car tag lets FindGameObjectsWithTag count this car along with its spawned copies,
        // since Instantiate copies the tag.
        Car = new GameObject("Car") { tag = "Car" };
        Car.AddComponent<ParticleSystem>();
        CarScript = Car.AddComponent<CarScript>();
        CarScript.HealthBar = CarBar;
        CarScript.youLose = YouLose;

        var spawner = new GameObject("Spawner").AddComponent<CarSpawn>();
        spawner.car = Car;
        // There are two spawn points, at x = -5 and x = 5, both at z = 20.
        spawner.spawnPoints = new[] { Point(-5f), Point(5f) };

        CameraSwitch = new GameObject("CameraSwitch").AddComponent<CameraSwitchTransformer>();
        CameraSwitch.MainCamera = MainCamera;
        CameraSwitch.CarCamera = CarCamera;

        new GameObject("Tip").AddComponent<CarCameraInfoTip>().CameraTip = CameraTip;
    }

    static Collider Body(string tag)
    {
        // The object is named after its tag so that one string serves both, and it stays active.
        return new GameObject(tag) { tag = tag }.AddComponent<Collider>();
    }
    static GameObject Screen(string name, bool active)
    {
        var screen = new GameObject(name);
        screen.SetActive(active);
        return screen;
    }
    static Transform Point(float x)
    {
        // Each point gets its own object, and only its transform is returned.
        var point = new GameObject("SpawnPoint").transform;
        point.position = new Vector3(x, 0f, 20f);
        return point;
    }
}
