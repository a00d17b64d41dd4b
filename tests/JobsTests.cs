/*
 * Checks the game scripts by driving them with SendMessage and then reading the resulting state.
 * Each test first empties the shared static scene. It then builds a player at (0, 1) with a body
 * moving at (1.5, −3) and a PlayerController, whose Start has already run.
 */
using UnityEngine;
using TMPro;
using Xunit;

public class JobsTests
{
    /// <summary>
    /// Field initialisers run before the constructor body, so the Clear below drops the panel from
    /// the scene list and it remains only as the controller's reference.
    /// </summary>
    readonly GameObject panel = new(), player;
    readonly Rigidbody2D body;

    public JobsTests()
    {
        // The scene is static, so without this, objects from earlier tests would be counted by
        // FindObjectsOfType.
        GameObject.scene.Clear();
        player = At(0, 1);
        body = player.AddComponent<Rigidbody2D>();
        // Distinct x and y let later checks see which component a script changed.
        body.linearVelocity = new Vector2(1.5f, -3);
        player.AddComponent<PlayerController>().deathPanel = panel;
        player.SendMessage("Start");
    }

    static GameObject At(float x, float y) { var g = new GameObject("Ground"); g.transform.position = new Vector3(x, y, 0); return g; }
    static void Send(Component c, string message, object value = null) => c.gameObject.SendMessage(message, value);
    /// <summary>
    /// The collision partner stays out of the scene but carries a Collider2D, so
    /// Collision2D.collider is not null.
    /// </summary>
    static Collision2D With(string tag) { var g = new GameObject(tag, false); g.AddComponent<Collider2D>(); return new Collision2D(g); }

    [Fact]
    public void GenerateMakesTenRisingPlatforms()
    {
        var generate = new GameObject().AddComponent<PlatformGenerate>();
        // Kept out of the scene, so only the generated copies are counted.
        generate.platformPrefab = new GameObject("Ground", false);
        generate.platformPrefab.AddComponent<Platform>();
        Send(generate, "Start");
        var platforms = Object.FindObjectsOfType<Platform>();
        Assert.Equal(10, platforms.Length);
        // Starting from 0 means the first platform lies between y 2 and 4 and each next one 2 to 4
        // above the one before. This relies on FindObjectsOfType returning objects in creation
        // order.
        float last = 0;
        foreach (var p in platforms) { Assert.InRange(p.transform.position.x, -1.7f, 1.7f); Assert.InRange(p.transform.position.y - last, 2f, 4f); last = p.transform.position.y; }
    }

    [Fact]
    public void LandingOnGroundBounces()
    {
        player.SendMessage("OnCollisionEnter2D", With("Ground"));
        // The vertical speed becomes 10 and the horizontal 1.5 is kept.
        Assert.Equal(new Vector2(1.5f, 10), body.linearVelocity);
    }

    [Fact]
    public void AirborneInputSetsHorizontalVelocity()
    {
        Input.axes["Horizontal"] = -0.5f;
        player.SendMessage("Update");
        // An axis of −0.5 gives an x speed of −2.5, and y stays −3; the axis value is static and
        // outlives this test.
        Assert.Equal(new Vector2(-2.5f, -3), body.linearVelocity);
    }

    [Fact]
    public void DeadZoneShowsPanelAndStopsThePlayer()
    {
        Assert.False(panel.activeSelf);
        player.SendMessage("OnCollisionEnter2D", With("DeadZone"));
        Assert.True(panel.activeSelf && body.isKinematic);
        Assert.Equal(Vector2.zero, body.linearVelocity);
        // Reset first so the last check proves the dead zone set the flag again with no panel
        // assigned.
        body.isKinematic = false;
        player.GetComponent<PlayerController>().deathPanel = null;
        player.SendMessage("Start");
        player.SendMessage("OnCollisionEnter2D", With("DeadZone"));
        Assert.True(body.isKinematic);
    }

    [Fact]
    public void HideDeathPanelRestoresPhysics()
    {
        player.SendMessage("OnCollisionEnter2D", With("DeadZone"));
        player.GetComponent<PlayerController>().HideDeathPanel();
        Assert.False(panel.activeSelf || body.isKinematic);
    }

    [Fact]
    public void CameraOnlyRises()
    {
        var camera = At(1, 0).AddComponent<CameraFollow>();
        camera.transform.position.z = -10;
        camera.doodlePos = player.transform;
        player.transform.position.y = 5;
        Send(camera, "Update");
        player.transform.position.y = 2;
        Send(camera, "Update");
        // Only y follows the player: x 1 and z −10 are kept, and dropping to 2 leaves the camera
        // at 5.
        Assert.Equal(new Vector3(1, 5, -10), camera.transform.position);
    }

    [Fact]
    public void PlatformLeavingDeadZoneMovesUpClearOfOthers()
    {
        var platform = At(0, 1).AddComponent<Platform>();
        At(-1.2f, 22).AddComponent<Platform>();
        At(1.2f, 22).AddComponent<Platform>();
        // A collision ending with anything but the dead zone must leave the platform in place.
        Send(platform, "OnCollisionExit2D", With("Player"));
        Assert.Equal(1, platform.transform.position.y);
        Send(platform, "OnCollisionExit2D", With("DeadZone"));
        var moved = platform.transform.position;
        Assert.InRange(moved.x, -1.7f, 1.7f);
        Assert.InRange(moved.y, 21f, 23f);
        // The two platforms at (±1.2, 22) rule out spots within 1.5 of them; the player is ignored
        // because it has no Platform.
        Assert.All(Object.FindObjectsOfType<Platform>(), p => Assert.True(p == platform || Vector3.Distance(moved, p.transform.position) >= 1.5f));
    }

    [Fact]
    public void ScoreShowsRoundedClimbAndNeverDrops()
    {
        var score = new GameObject().AddComponent<ScoreController>();
        score.player = player.transform;
        score.scoreText = score.gameObject.AddComponent<TextMeshProUGUI>();
        Send(score, "Start");
        player.transform.position.y = 5.6f;
        Send(score, "Update");
        player.transform.position.y = 2;
        Send(score, "Update");
        // The player starts at y 1, so the climb to 5.6 is 4.6, which rounds to 5; falling to 2
        // afterwards leaves it there.
        Assert.Equal(" 5", score.scoreText.text);
    }
}
