// The start: plays the engine's part for the real scripts (see README).
using System.Linq;
using UnityEngine;
using TMPro;
using static System.Console;

// Builds a small scene by hand and then acts as the engine loop. It sends one Start message to
// every scene object. Each line read from standard input sets the horizontal axis and runs 25
// fixed frames of 0.02 s. In each frame every object gets Update, gravity and motion are
// integrated, and landings and dead-zone contacts are sent as collision messages. It prints
// positions after each line and stops at end of input or once the death panel is active.
var player = new GameObject("Player");
player.transform.position.y = 1;
var body = player.AddComponent<Rigidbody2D>();
var deathPanel = new GameObject();
player.AddComponent<PlayerController>().deathPanel = deathPanel;
var camera = new GameObject();
camera.AddComponent<CameraFollow>().doodlePos = player.transform;
var deadZone = new GameObject("DeadZone");
deadZone.AddComponent<Collider2D>();
// The prefab stays out of the scene list, so Send and FindObjectsOfType see only its copies, such
// as the starting platform at the origin made below.
var prefab = new GameObject("Ground", false);
prefab.AddComponent<Collider2D>();
prefab.AddComponent<Platform>();
new GameObject().AddComponent<PlatformGenerate>().platformPrefab = prefab;
Object.Instantiate(prefab, new Vector3(), Quaternion.identity);
var score = new GameObject().AddComponent<ScoreController>();
score.player = player.transform;
score.scoreText = new GameObject().AddComponent<TextMeshProUGUI>();

// Iterates a snapshot, so objects created while a message is handled cannot break the loop.
void Send(string message) { foreach (var g in GameObject.scene.ToArray()) g.SendMessage(message); }
string At(Component c) => $"({c.transform.position.x:F1}, {c.transform.position.y:F1})";
// Must come before the loop: a new GameObject starts active, so the loop runs only if a Start
// handler has deactivated the death panel.
Send("Start");
for (string line; !deathPanel.activeSelf && (line = ReadLine()) != null;)
{
    Input.axes["Horizontal"] = float.TryParse(line, out var axis) ? axis : 0;
    for (int frame = 0; frame < 25 && !deathPanel.activeSelf; frame++) // 50 frames a second
    {
        Send("Update");
        float deadY = deadZone.transform.position.y = camera.transform.position.y - 6;
        var from = player.transform.position;
        // Vertical speed drops 9.81 × 0.02 ≈ 0.196 per frame unless kinematic, and the position
        // then moves by the new velocity × 0.02.
        if (!body.isKinematic) body.linearVelocity.y -= 9.81f * 0.02f;
        var to = player.transform.position = new Vector3(from.x + body.linearVelocity.x * 0.02f, from.y + body.linearVelocity.y * 0.02f, 0);
        foreach (var platform in Object.FindObjectsOfType<Platform>())
        {
            var at = platform.transform.position;
            // A landing needs a downward crossing of the platform's height within 0.6
            // horizontally: y 0.1 to −0.1 over a platform at 0 counts, while an upward move never
            // can.
            if (to.y < at.y && at.y <= from.y && System.Math.Abs(to.x - at.x) < 0.6f)
            {
                var landing = new Collision2D(platform.gameObject);
                player.SendMessage("OnCollisionEnter2D", landing);
                player.SendMessage("OnCollisionExit2D", landing);
            }
            if (at.y < deadY) platform.gameObject.SendMessage("OnCollisionExit2D", new Collision2D(deadZone));
        }
        if (to.y < deadY) player.SendMessage("OnCollisionEnter2D", new Collision2D(deadZone));
    }
    WriteLine($"player {At(body)} camera {camera.transform.position.y:F1} score{score.scoreText.text} platforms "
        + string.Join(" ", Object.FindObjectsOfType<Platform>().Select(At)));
}
if (deathPanel.activeSelf) WriteLine("Death panel shown: the player fell.");
