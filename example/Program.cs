/*
 * Runs the game scripts through a short scripted session on the host. It resets the engine and
 * builds the scene. It then alternates input, direct calls and SendMessage contacts with
 * Engine.Run steps, and prints the positions, animator flags, health, bars and active screens that
 * result. Each Run advances game time in 0.02 s frames, so by the final loop 1.08 s have already
 * passed.
 */
using System;
using UnityEngine;

// The start: the host's part. It builds the scene, plays input and contacts through the scripts' own
// entries and prints what came of them. The scripts' Debug.Log lines go to standard error.
Engine.Reset();
var scene = new Scene();
var player = scene.Player;

// The axis stays at 1 for all 50 frames of Run(1f), which is 1 / 0.02. It is set back to 0 so
// later runs do not keep walking.
Input.SetAxis("Vertical", 1f);
Engine.Run(1f);
Input.SetAxis("Vertical", 0f);
Console.WriteLine($"walked 1 s: player at {player.transform.position}");

// Press marks a key as both held and pressed. Pressed is cleared after each frame's Update, so
// GetKeyDown sees these keys only in the one frame that Run(0.02f) plays, and the releases end
// GetKey for later runs.
Input.Press("space");
Input.Press("x");
Engine.Run(0.02f);
Input.Release("space");
Input.Release("x");
Console.WriteLine($"space and x: Jump {scene.PlayerModel.GetBool("Jump")}, plays {scene.PlayerModel.state}");

// The kick is started by a direct call and one frame is run before the foot's trigger is sent to
// the ball object.
player.KickAttack();
Engine.Run(0.02f);
scene.Ball.SendMessage("OnTriggerEnter", scene.Foot);
Console.WriteLine($"kick: ball velocity {scene.Ball.GetComponent<Rigidbody>().velocity}");

// The host runs no physics, so a contact happens only when it is sent like this, with the other
// party's Collider as the argument.
player.gameObject.SendMessage("OnTriggerEnter", scene.EnemyPunch);
player.gameObject.SendMessage("OnTriggerEnter", scene.Water);
Console.WriteLine($"punch and water: plays {scene.PlayerModel.state}, health {player.currentHealth}, particles {player.GetComponent<ParticleSystem>().isPlaying}");

Console.WriteLine($"dragon in the air: IsFlying {scene.DragonModel.GetBool("IsFlying")}");
// The feet object records the Ground contact at once. The two frames of Run(0.04f) let per-frame
// code see it before IsFlying is read.
scene.DragonFeet.gameObject.SendMessage("OnTriggerEnter", scene.Ground);
Engine.Run(0.04f);
Console.WriteLine($"dragon on the ground: IsFlying {scene.DragonModel.GetBool("IsFlying")}");

scene.DragonDamage.Fire();
scene.Dragon.SendMessage("OnTriggerEnter", scene.EnemyFoot);
Console.WriteLine($"fire and enemy foot: main camera {scene.MainCamera.activeSelf}, smoke {scene.Smoke.activeSelf}, dragon velocity {scene.Dragon.GetComponent<Rigidbody>().velocity}, bar {scene.DragonBar.fillAmount:0.##}");

scene.CarScript.CarDamage(25f, Vector3.zero);
scene.CameraSwitch.OnClick();
Console.WriteLine($"car hit for 25: bar {scene.CarBar.fillAmount}; camera switch: main camera {scene.MainCamera.activeSelf}");

// This loop is eight runs of 50 frames. Because time already stands at 1.08 s, the printed seconds
// read 2 to 9 under the 0 format. The car count includes spawned copies, which keep the Car tag.
for (int second = 0; second < 8; second++)
{
    Engine.Run(1f);
    Console.WriteLine($"at {Time.time:0} s: smoke {scene.Smoke.activeSelf}, tip {scene.CameraTip.activeSelf}, cars {GameObject.FindGameObjectsWithTag("Car").Length}");
}
