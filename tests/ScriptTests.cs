/*
 * Unit tests that run the scripts on the stub engine, each test building its own objects. The
 * constructor clears the shared static scene, the input and deltaTime, so no test sees another's
 * state. Helpers make tagged objects, trigger boxes, a tuned tank and health holders, and Frames
 * sends only Update while holding the given keys. Start, triggers and other messages are sent by
 * hand, so a script gets only the messages a test sends, in the order the test needs. Frame counts
 * are read at 0.02 s each, so 50 frames are one second.
 */
using UnityEngine;
using Xunit;

// Drives the scripts as the engine does, at 50 frames a second.
public class ScriptTests
{
    public ScriptTests()
    {
        // The scene list is static, so objects left by an earlier test would still be found by
        // FindObjectsOfType and receive messages.
        foreach (var g in Object.FindObjectsOfType<GameObject>()) Object.Destroy(g);
        // Hold twice so that both the held and the previous key sets are empty; a single call
        // would leave the last test's keys as just released.
        Input.Hold();
        Input.Hold();
        // One test sets deltaTime to 0.9, so it is put back here.
        Time.deltaTime = 0.02f;
    }

    static GameObject Make(string tag, float z = 0)
    {
        var g = new GameObject { tag = tag };
        g.transform.position = new Vector3(0, 0, z);
        return g;
    }

    static Collider Trigger(string tag)
    {
        var c = Make(tag).AddComponent<BoxCollider>();
        c.isTrigger = true;
        return c;
    }

    /// <summary>
    /// Only Update is sent, with no FixedUpdate, Start or trigger checks, and the same keys are
    /// held in every frame.
    /// </summary>
    static void Frames(GameObject g, int count, params string[] keys)
    {
        for (int i = 0; i < count; i++)
        {
            Input.Hold(keys);
            g.SendMessage("Update");
        }
    }

    static VehicleMovement Tank()
    {
        var tank = Make("Player1");
        tank.AddComponent<CharacterController>();
        var m = tank.AddComponent<VehicleMovement>();
        m.speed = 10; m.drag = 5; m.breakSpeed = 20; m.maxSpeed = 20; m.gravity = 10;
        m.turnSpeed = 30; m.minTurnSpeed = 10; m.maxTurnSpeed = 90;
        // AddComponent only calls Awake, so Start is sent here after the fields are set.
        tank.SendMessage("Start");
        return m;
    }

    static PlayerHealth Health(string tag, float z = 0)
    {
        var g = Make(tag, z);
        g.AddComponent<BoxCollider>();
        var h = g.AddComponent<PlayerHealth>();
        h.player = g;
        g.SendMessage("Start");
        return h;
    }

    [Fact]
    public void TankSpeedsUpSlowsDownAndFallsToTheGround()
    {
        var m = Tank();
        m.transform.position = new Vector3(0, 5, 0);
        // 50 frames of W are one second of accelerating.
        Frames(m.gameObject, 50, "W");
        Assert.Equal(10, m.acceleration, 2);
        Assert.Equal("(0.00, 0.00, 5.10)", m.transform.position.ToString());
        Frames(m.gameObject, 100, "W");
        Assert.Equal(20, m.acceleration, 2);
        Frames(m.gameObject, 50);
        Assert.Equal(15, m.acceleration, 2);
        Frames(m.gameObject, 10, "Space");
        Assert.Equal(10, m.acceleration, 2);
        Frames(m.gameObject, 200);
        Assert.Equal(0, m.acceleration);
        Frames(m.gameObject, 150, "S");
        Assert.Equal(-20, m.acceleration, 2);
        Frames(m.gameObject, 50);
        Assert.Equal(-15, m.acceleration, 2);
        Frames(m.gameObject, 10, "Space");
        Assert.Equal(-10, m.acceleration, 2);
    }

    [Fact]
    public void TankTurnsWithARampingRate()
    {
        var m = Tank();
        Frames(m.gameObject, 50, "D");
        var right = m.transform.forward.x;
        Assert.True(right > 0);
        Assert.Equal(39.4f, m.turnAcceleration, 2);
        Frames(m.gameObject, 1, "A");
        Assert.Equal(10.6f, m.turnAcceleration, 2);
        Assert.True(m.transform.forward.x < right);
        Frames(m.gameObject, 1, "A", "D");
        Assert.Equal(10, m.turnAcceleration);
        Frames(m.gameObject, 200, "A");
        Assert.Equal(90, m.turnAcceleration);
    }

    [Fact]
    public void GunSpawnsBulletsAndDamagesHitColliderAtFireRate()
    {
        var bullet = Make("Untagged");
        bullet.AddComponent<BulletScript>();
        // The destroyed object serves as a prefab: Instantiate copies it back into the scene,
        // while it is no longer counted itself.
        Object.Destroy(bullet);
        var gun = Make("Untagged").AddComponent<Shooting>();
        gun.bullet = bullet; gun.fireRate = 0.3f; gun.damage = 25;
        var enemy = Health("HitCollider", 10);
        var other = Health("Untagged", -10);
        // 20 frames are 0.4 s of holding Fire1; the enemy at z 10 loses 25, one hit.
        Frames(gun.gameObject, 20, "Fire1");
        Assert.Equal(75, enemy.currentHealth);
        Frames(gun.gameObject, 20, "Fire1");
        Assert.Equal(50, enemy.currentHealth);
        // Only the two clones count; the prefab is out of the scene.
        Assert.Equal(2, Object.FindObjectsOfType<BulletScript>().Length);
        // Turned 180 degrees, the gun faces the holder at z -10, whose health stays full since it
        // is not tagged HitCollider.
        gun.transform.Rotate(0, 180, 0);
        Frames(gun.gameObject, 20, "Fire1");
        Assert.Equal(100, other.currentHealth);
    }

    [Fact]
    public void BulletFliesForwardUntilItTouchesSomething()
    {
        var b = Make("Untagged").AddComponent<BulletScript>();
        // Turning 90 degrees about y points forward along +x, where the bullet ends after one
        // second.
        b.transform.Rotate(0, 90, 0);
        b.gameObject.SendMessage("Start");
        Frames(b.gameObject, 50);
        Assert.Equal("(100.00, 0.00, 0.00)", b.transform.position.ToString());
        var c = Make("Untagged").AddComponent<BulletScript>();
        // The trigger only touches b, so c is the single bullet left.
        b.gameObject.SendMessage("OnTriggerEnter", Trigger("Untagged"));
        Assert.Single(Object.FindObjectsOfType<BulletScript>());
        c.gameObject.SendMessage("OnCollisionEnter", new Collision());
        Assert.Empty(Object.FindObjectsOfType<BulletScript>());
        var d = Make("Untagged");
        d.AddComponent<BulletScript>();
        d.SendMessage("Start");
        // 2490 frames are 49.8 s and 2510 are 50.2 s, so the bullet's lifetime lies between the
        // two.
        Frames(d, 2490);
        Assert.Single(Object.FindObjectsOfType<BulletScript>());
        Frames(d, 20);
        Assert.Empty(Object.FindObjectsOfType<BulletScript>());
    }

    [Fact]
    public void TankIsDeactivatedWhenHealthReachesZero()
    {
        var h = Health("Player1");
        // 60 damage leaving 40 shows a starting health of 100; the next 40 brings it to exactly
        // zero.
        h.TakeDamage(60);
        Assert.Equal(40, h.currentHealth);
        Assert.True(h.gameObject.activeSelf);
        h.TakeDamage(40);
        Assert.False(h.gameObject.activeSelf);
    }

    [Fact]
    public void ShieldAddsFiftyToTheTanksHealth()
    {
        var tank = Make("Player1");
        tank.AddComponent<ShieldPickup>();
        var h = Health("Untagged");
        // The health sits on a child of the tank, not on the tank itself.
        h.transform.SetParent(tank.transform);
        tank.SendMessage("OnTriggerEnter", Trigger("Shield"));
        Assert.Equal(150, h.currentHealth);
        // A trigger with another tag leaves the health as it was.
        tank.SendMessage("OnTriggerEnter", Trigger("SpeedUp"));
        Assert.Equal(150, h.currentHealth);
    }

    [Fact]
    public void SpeedBonusIsTakenOffAfterFiveSeconds()
    {
        var m = Tank();
        var p = m.gameObject.AddComponent<SpeedPickup>();
        p.increasedSpeed = 5; p.increasedMaxSpeed = 10;
        m.gameObject.SendMessage("OnTriggerEnter", Trigger("SpeedUp"));
        Assert.Equal(15, m.speed);
        Assert.Equal(30, m.maxSpeed);
        // 245 frames are 4.9 s, still inside the bonus; a second pickup then does not stack, and
        // 10 more frames pass the five seconds.
        Frames(m.gameObject, 245);
        m.gameObject.SendMessage("OnTriggerEnter", Trigger("SpeedUp"));
        Assert.Equal(30, m.maxSpeed);
        Frames(m.gameObject, 10);
        Assert.Equal(10, m.speed);
        Assert.Equal(20, m.maxSpeed);
    }

    [Fact]
    public void Buff2HidesWhenPlayer1TouchesItAndShowsAfterTheDelay()
    {
        var g = Make("Untagged");
        var r = g.AddComponent<MeshRenderer>();
        var c = g.AddComponent<BoxCollider>();
        g.AddComponent<Buff2>().delayTime = 1;
        g.SendMessage("Start");
        g.SendMessage("OnTriggerEnter", Trigger("Shield"));
        Assert.True(r.enabled);
        g.SendMessage("OnTriggerEnter", Trigger("Player1"));
        Assert.False(r.enabled || c.enabled);
        // 45 frames are 0.9 s, short of the 1 s delay; 55 frames are 1.1 s.
        Frames(g, 45);
        Assert.False(r.enabled);
        Frames(g, 10);
        Assert.True(r.enabled && c.enabled);
    }

    [Fact]
    public void HoverZonePushesOnlyCubeBuffUp()
    {
        var zone = Make("Untagged");
        zone.AddComponent<ObjectHover>();
        var cube = Trigger("CubeBuff");
        var body = cube.gameObject.AddComponent<Rigidbody>();
        zone.SendMessage("OnTriggerStay", cube);
        Assert.Equal(0.2f, body.velocity.y, 4);
        // No assertion: the test only fails if a non-CubeBuff trigger without a Rigidbody makes
        // the message throw.
        zone.SendMessage("OnTriggerStay", Trigger("Player1"));
    }

    [Fact]
    public void CubeSpinsAboutTheVerticalAxis()
    {
        var cube = Make("CubeBuff");
        cube.AddComponent<buffCubeRotation>();
        // One step of 0.9 s turns the cube 45 degrees about y, forward (0.71, 0, 0.71).
        Time.deltaTime = 0.9f;
        cube.SendMessage("FixedUpdate");
        Assert.Equal("(0.71, 0.00, 0.71)", cube.transform.forward.ToString());
    }

    [Fact]
    public void CameraEasesBehindThePlayerAndLooksAtIt()
    {
        var cam = Make("Untagged").AddComponent<SmoothCamera>();
        cam.myPlayer = Make("Player1", 10).transform;
        cam.cameraDistanceX = 10; cam.cameraDistanceY = 5; cam.cameraSpeed = 25;
        cam.gameObject.SendMessage("LateUpdate");
        // (0, 2.5, 0) lies halfway from the origin to (0, 5, 0), 10 behind and 5 above the player
        // at z 10.
        Assert.Equal("(0.00, 2.50, 0.00)", cam.transform.position.ToString());
        // The unit direction from (0, 2.5, 0) to the player, (0, -2.5, 10) divided by about 10.31.
        Assert.Equal("(0.00, -0.24, 0.97)", cam.transform.forward.ToString());
        cam.myPlayer = null;
        cam.gameObject.SendMessage("LateUpdate");
        // With no player the camera stays put instead of throwing.
        Assert.Equal("(0.00, 2.50, 0.00)", cam.transform.position.ToString());
    }

    [Fact]
    public void TeleportMovesPlayer1AndTurnsItAround()
    {
        var zone = Make("Untagged");
        zone.AddComponent<GameOverTeleport>();
        var player = Trigger("Player1");
        var other = Trigger("Shield");
        zone.SendMessage("OnTriggerEnter", player);
        zone.SendMessage("OnTriggerEnter", other);
        Assert.Equal("(166.00, 242.00, 393.00)", player.transform.position.ToString());
        // Facing (0, 0, -1) is a half turn about y from the default forward.
        Assert.Equal("(0.00, 0.00, -1.00)", player.transform.forward.ToString());
        Assert.Equal("(0.00, 0.00, 0.00)", other.transform.position.ToString());
    }
}
