// The host's part: loads scene 0, reads commands from standard input, runs frames and prints the state.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Object = UnityEngine.Object;

// Key names in the usage text are the KeyCode member names, since hold and release parse each word
// with Enum.TryParse.
const string usage = "usage: start | hold KEY... | release KEY... | mouse X Y | frames N   (keys: W A D P R Space LeftArrow RightArrow Mouse0 Mouse1)";
// builders must be set before the first LoadScene, which calls builders[index] at once; index 0 is
// the menu builder.
SceneManager.builders = Scenes.All;
SceneManager.LoadScene(0);
string line;
while ((line = Console.ReadLine()) != null)
{
    var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    // Each word after the first becomes a KeyCode, or null when it is not one, so a single bad
    // word makes hold or release reject the whole line; Enum.TryParse also accepts numbers, so
    // "hold 2" holds D.
    var keys = words.Skip(1).Select(w => Enum.TryParse(w, out KeyCode key) ? key : (KeyCode?)null).ToList();
    // A blank line gives no words and is skipped without printing the usage.
    if (words.Length == 0) continue;
    if (words[0] == "start" && words.Length == 1)
    {
        // Only objects active in the hierarchy are searched, so start works only while a MainMenu
        // sits on an active object.
        var menu = Object.FindObjectOfType<MainMenu>();
        if (menu != null) menu.StartGame();
        else Console.WriteLine("no menu is shown");
    }
    else if ((words[0] == "hold" || words[0] == "release") && keys.Count > 0 && !keys.Contains(null))
    {
        foreach (var key in keys)
        {
            // held is a set, so holding a key already held or releasing one not held changes
            // nothing; scripts see the change only after Input.Step in the next Frame.
            if (words[0] == "hold") Input.held.Add(key.Value);
            else Input.held.Remove(key.Value);
        }
    }
    else if (words[0] == "mouse" && words.Length == 3 && float.TryParse(words[1], out var x) && float.TryParse(words[2], out var y))
    {
        // These are screen pixels: the camera stub maps an 800 x 600 screen at 60 pixels per unit
        // around itself, so "mouse 460 300" is one unit right of the camera.
        Input.mousePosition = new Vector3(x, y, 0);
    }
    else if (words[0] == "frames" && words.Length == 2 && int.TryParse(words[1], out var n))
    {
        // Each Frame advances 1/60 s of unscaled time, so "frames 60" is one second; a count of
        // zero or less runs no frame but still prints.
        for (int i = 0; i < n; i++) Host.Frame();
        Print();
    }
    else Console.WriteLine(usage);
}

static string V(Vector3 v) => $"({v.x:0.00}, {v.y:0.00})";

static void Print()
{
    Console.WriteLine($"scenes {string.Join(",", SceneManager.loaded)}, time scale {Time.timeScale:0.00}");
    var player = Object.FindObjectOfType<PlayerController>();
    // Once a PlayerController is found, the lines below expect a main camera, a Gun, a Knife and
    // the player's SpringJoint2D and LineRenderer to exist too.
    if (player != null)
    {
        var cam = Camera.main;
        // The gun's x axis in world space; Atan2 turns it into degrees, so an aim of (0, 1) prints
        // 90.
        var aim = Object.FindObjectOfType<Gun>().transform.right;
        var knife = Object.FindObjectOfType<Knife>();
        var joint = player.GetComponent<SpringJoint2D>();
        var rope = player.GetComponent<LineRenderer>();
        var hooked = Object.FindObjectOfType<hook>();
        Console.WriteLine($"player {V(player.transform.position)} velocity {V(player.GetComponent<Rigidbody2D>().velocity)} facing {(player.transform.localScale.x > 0 ? "right" : "left")}"
            + $" walking {player.anim.GetBool("Walking")} walk particle {player.Walkparticle.activeSelf} health {PlayerHealth.health} spawn {V(player.GetComponent<PlayerHealth>().spawnposition.position)}");
        Console.WriteLine($"camera {V(cam.transform.position)} slow {cam.GetComponent<Animator>().GetBool("Slow")}; gun angle {Mathf.Atan2(aim.y, aim.x) * Mathf.Rad2Deg:0};"
            + $" knife attack {knife.anim.GetBool("Attack")} hitbox {knife.GetComponent<BoxCollider2D>().enabled}");
        Console.WriteLine($"grappling {grapple.grappling} joint {joint.enabled} {V(joint.connectedAnchor)} distance {joint.distance:0.00}"
            + $" line {rope.enabled} {V(rope.positions[0])}-{V(rope.positions[1])} hook {(hooked != null ? V(hooked.transform.position) : "none")}");
    }
    foreach (var enemy in Object.FindObjectsOfType<Killedbyplayer>())
    {
        var joint = enemy.GetComponent<SpringJoint2D>();
        // The bar counts as shown when the fill image's parent, the health bar object in the level
        // scene, is active.
        Console.WriteLine($"enemy {enemy.gameObject.name} {V(enemy.transform.position)} health {enemy.Health} bar shown {enemy.HealthSlider.transform.parent.gameObject.activeSelf}"
            + $" fill {enemy.HealthSlider.fillAmount:0.00} patrolling {enemy.GetComponent<Bug_Controller>().enabled}{(joint != null ? $" joint distance {joint.distance:0.00}" : "")}");
    }
    // Bullets and every object with a Destroyaftertime, such as copies of the timed prefabs, are
    // listed; a colour is added only when a ParticleSystem is present.
    foreach (var thing in Object.FindObjectsOfType<Bullet>().Select(b => b.gameObject).Concat(Object.FindObjectsOfType<Destroyaftertime>().Select(d => d.gameObject)))
    {
        var colour = thing.GetComponent<ParticleSystem>()?.startColor;
        Console.WriteLine($"{thing.name} {V(thing.transform.position)}{(colour is Color c ? $" colour {c.r:0.0} {c.g:0.0} {c.b:0.0}" : "")}");
    }
    var caption = Object.FindObjectOfType<LocationText>();
    var layer = Object.FindObjectOfType<Parallax>();
    var bar = Object.FindObjectOfType<Stayontransform>();
    if (caption != null) Console.WriteLine($"caption \"{caption.Text.text}\"");
    if (layer != null) Console.WriteLine($"parallax x {layer.transform.position.x:0.00}" + (bar != null ? $", health bar {V(bar.transform.position)}" : ""));
}
