// Plays the engine's part: builds a small arena from the scripts and runs its frames, 50 a second,
// from typed lines "[frames] [keys…]", keys from W A S D Space Fire1.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;

// Builds an object in play; a size above zero adds a cube BoxCollider of that edge, so the tank
// and camera, made with size 0, get none here.
GameObject Make(string name, string tag, float x, float y, float z, float size = 0, bool trigger = false)
{
    var g = new GameObject(name) { tag = tag };
    g.transform.position = new Vector3(x, y, z);
    if (size > 0)
    {
        var c = g.AddComponent<BoxCollider>();
        c.size = new Vector3(size, size, size);
        c.isTrigger = trigger;
    }
    return g;
}

var tank = Make("Tank", "Player1", 0, 0, 0);
// A 2-unit box that is no trigger, so it only reports overlaps with trigger boxes in the loop
// below.
tank.AddComponent<CharacterController>().size = new Vector3(2, 2, 2);
var move = tank.AddComponent<VehicleMovement>();
move.speed = 10; move.maxSpeed = 20; move.drag = 5; move.breakSpeed = 20; move.gravity = 10;
move.turnSpeed = 30; move.minTurnSpeed = 10; move.maxTurnSpeed = 90;
var health = tank.AddComponent<PlayerHealth>();
health.player = tank;
tank.AddComponent<ShieldPickup>();
var speedUp = tank.AddComponent<SpeedPickup>();
speedUp.increasedSpeed = 10; speedUp.increasedMaxSpeed = 10;
var bullet = Make("Bullet", "Untagged", 0, 0, 0, 0.2f, true);
bullet.AddComponent<BulletScript>();
Object.Destroy(bullet); // a prefab, kept out of play
var gun = Make("Gun", "Untagged", 0, 0, 2).AddComponent<Shooting>();
// SetParent keeps the world position, so the gun stays 2 units ahead and then moves and turns with
// the tank.
gun.transform.SetParent(tank.transform);
gun.bullet = bullet; gun.fireRate = 0.5f; gun.damage = 25;

var enemy = Make("Enemy", "HitCollider", 0, 0, 30, 4);
var enemyHealth = enemy.AddComponent<PlayerHealth>();
enemyHealth.player = enemy;

Make("Shield", "Shield", 0, 0, -8, 2, true);
Make("SpeedUp", "SpeedUp", 0, 0, -16, 2, true);
var buff = Make("Buff2", "Untagged", 0, 0, -24, 2, true);
var buffRenderer = buff.AddComponent<MeshRenderer>();
buff.AddComponent<Buff2>();
Make("GameOver", "Untagged", 0, 0, -40, 2, true).AddComponent<GameOverTeleport>();
Make("HoverZone", "Untagged", 10, 2, 0, 4, true).AddComponent<ObjectHover>().objectHoverForce = 15;
var cube = Make("Cube", "CubeBuff", 10, 4.4f, 0, 1);
cube.AddComponent<Rigidbody>();
cube.AddComponent<buffCubeRotation>();
var camera = Make("Camera", "Untagged", 0, 5, -10).AddComponent<SmoothCamera>();
camera.myPlayer = tank.transform;
camera.cameraDistanceX = 10; camera.cameraDistanceY = 5; camera.cameraSpeed = 5;

foreach (var g in Object.FindObjectsOfType<GameObject>()) Console.WriteLine($"{g.name} at {g.transform.position}");

GameObject[] Active() => Object.FindObjectsOfType<GameObject>().Where(g => g.activeSelf).ToArray();
void Send(string message) { foreach (var g in Active()) g.SendMessage(message); }

// Each object gets Start in the first frame it is active, so clones made during a frame start at
// the next one.
var started = new HashSet<GameObject>();
// Trigger pairs that overlapped in the previous frame; nothing is sent when a pair separates.
var touching = new HashSet<(Collider, Collider)>();
float time = 0;
Time.deltaTime = 0.02f;
string line;
while ((line = Console.ReadLine()) != null)
{
    var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    // A line not starting with a number runs one frame with every word as a key: "W" holds W once,
    // "50 W Space" holds both for 50 frames, an empty line runs one idle frame, "0" runs none but
    // still prints.
    var counted = int.TryParse(words.FirstOrDefault(), out var frames);
    var keys = words.Skip(counted ? 1 : 0).ToArray();
    for (int frame = 0; frame < (counted ? frames : 1); frame++, time += Time.deltaTime)
    {
        // The same keys are held for every frame of a line, so a dropped key reads as released
        // only in the next line's first frame.
        Input.Hold(keys);
        foreach (var g in Active()) if (started.Add(g)) g.SendMessage("Start");
        Send("FixedUpdate");
        foreach (var body in Object.FindObjectsOfType<Rigidbody>().Where(b => b.gameObject.activeSelf))
        {
            // Velocity changes before position, so a body at rest drops 0.196 × 0.02 ≈ 0.004 in
            // its first frame.
            body.velocity += Vector3.up * (-9.81f * Time.deltaTime);
            var p = body.transform.position + body.velocity * Time.deltaTime;
            if (p.y < 0) (p.y, body.velocity) = (0, Vector3.zero); // it lands on the ground
            body.transform.position = p;
        }
        // Scene order stays fixed from frame to frame, so a pair is always the same (a, b) tuple
        // and the lookup in touching finds it.
        var colliders = Object.FindObjectsOfType<Collider>().Where(c => c.enabled && c.gameObject.activeSelf).ToArray();
        var now = new HashSet<(Collider, Collider)>();
        for (int i = 0; i < colliders.Length; i++)
            for (int j = i + 1; j < colliders.Length; j++)
            {
                var (a, b) = (colliders[i], colliders[j]);
                // Two solid boxes never report each other; at least one must be a trigger.
                if (!(a.isTrigger || b.isTrigger) || !a.bounds.Intersects(b.bounds)) continue;
                var message = touching.Contains((a, b)) ? "OnTriggerStay" : "OnTriggerEnter";
                now.Add((a, b));
                a.gameObject.SendMessage(message, b);
                b.gameObject.SendMessage(message, a);
            }
        // A pair that stops overlapping drops out, so touching again sends OnTriggerEnter anew.
        touching = now;
        Send("Update");
        Send("LateUpdate");
    }
    Console.WriteLine($"t={time:F2} tank {tank.transform.position} facing {tank.transform.forward} speed {move.acceleration:F2}"
        + $" maxSpeed {move.maxSpeed} health {health.currentHealth} enemy {enemyHealth.currentHealth} active {enemy.activeSelf}"
        + $" bullets {Object.FindObjectsOfType<BulletScript>().Length} buff shown {buffRenderer.enabled}"
        + $" cube y {cube.transform.position.y:F2} facing {cube.transform.forward} camera {camera.transform.position}");
}
