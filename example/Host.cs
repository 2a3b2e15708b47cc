// Does the engine's part: builds each scene's objects in code and runs one frame a line.
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Builds each scene's game objects in code, wires their component fields, and runs them one frame
/// per text line. The constructor clears the held axes, selects scene 0 and builds it. Frame turns
/// a line into an axis value, a key press, a message to every active object, or a contact between
/// two named objects. It then sends FixedUpdate and Update. If the active scene's build index no
/// longer matches scene, Load rebuilds the object list at the end of that frame.
/// </summary>
public class Host
{
    /// <summary>
    /// Every object of the current scene; Load clears it, so objects of an earlier scene are never
    /// reached again.
    /// </summary>
    readonly List<GameObject> objects = new();
    /// <summary>
    /// Build index the list was built for; Frame compares it with the active scene to detect a
    /// load.
    /// </summary>
    int scene;

    public Host()
    {
        // Input.axes is static and outlives a Host, so without this an axis held under one host
        // would still be held in the next.
        Input.axes.Clear();
        SceneManager.LoadScene(0);
        Load();
    }

    /// <summary>
    /// Null when no object has that name; the names in each built scene are distinct.
    /// </summary>
    public GameObject Find(string name) => objects.Find(o => o.name == name);

    /// <summary>
    /// ToList takes a snapshot, so a handler that activates an object mid-Send doesn't change which
    /// objects that Send visits.
    /// </summary>
    List<GameObject> Active() => objects.Where(o => o.activeSelf).ToList();

    void Send(string message)
    {
        foreach (var o in Active())
        {
            o.SendMessage(message);
        }
    }

    GameObject Add(string name, string tag = "Untagged", string layer = "Default", bool active = true, bool solid = false)
    {
        // NameToLayer gives the index in its layer table, e.g. "Ground" gives 1.
        var o = new GameObject { name = name, tag = tag, layer = LayerMask.NameToLayer(layer), activeSelf = active };
        if (solid)
        {
            // Only solid objects get a collider, which Contact needs on both sides.
            o.AddComponent<Collider2D>();
        }
        objects.Add(o);
        return o;
    }

    // Builds the active scene in place of the last and sends Start once to its active objects.
    void Load()
    {
        scene = SceneManager.GetActiveScene().buildIndex;
        objects.Clear();
        // Scene 1 is the level; every other index builds a menu, with 0 and 2 used by the tests.
        if (scene == 1)
        {
            Level();
        }
        else
        {
            var main = Add("MainMenu");
            var credits = Add("Credits", active: false);
            // Scene 0 gets MainMenu and any other menu scene MainMenuFinish; the cast gives both
            // branches a common type.
            var menu = scene == 0 ? (Component)main.AddComponent<MainMenu>() : main.AddComponent<MainMenuFinish>();
            // Both menus and the credits have the same two fields.
            foreach (dynamic panel in new[] { menu, credits.AddComponent<CreditsBack>() })
            {
                // With dynamic, the fields bind at run time, so a panel type lacking them throws
                // here.
                panel.mainMenu = main;
                panel.creditMenu = credits;
            }
        }
        // Credits is built inactive, so it receives no Start.
        Send("Start");
    }

    void Level()
    {
        var player = Add("Player", "Player", solid: true);
        player.AddComponent<Rigidbody2D>();
        var moviment = player.AddComponent<PlayerMoviment>();
        moviment.collider = player.GetComponent<Collider2D>();
        // Layer 1 gives the mask 1 << 1 = 2.
        moviment.floorMask.layerMask = 1 << LayerMask.NameToLayer("Ground");
        moviment.escManager = Add("PauseMenu", active: false);
        Add("Ground", layer: "Ground", solid: true);
        Add("Vine", layer: "Vine", solid: true);
        var room = Add("Room", solid: true);
        // A trigger on either side makes Contact send OnTrigger messages instead of OnCollision
        // ones.
        room.GetComponent<Collider2D>().isTrigger = true;
        room.AddComponent<RoomManager>().virtualCam = Add("RoomCamera", active: false);
        var colours = Add("ColourMachine", solid: true).AddComponent<CollorManager>();
        colours.redBall = Add("RedBall", "RedBall", solid: true);
        colours.blueBall = Add("BlueBall", "BlueBall", solid: true);
        colours.greenBall = Add("GreenBall", "GreenBall", solid: true);
        colours.redGrid = Add("RedGrid");
        colours.blueGrid = Add("BlueGrid");
        colours.greenGrid = Add("GreenGrid");
        colours.fullCollorGrid = Add("FullColourGrid", active: false);
        colours.objects = Add("Objects", active: false);
        Add("Goal").AddComponent<FinishGame>();
    }

    // One frame: the line's input, FixedUpdate, Update, then the new scene if one was loaded.
    public void Frame(string line)
    {
        // A key counts only in the frame of its line, while an axis keeps its value until another
        // line sets it.
        Input.keys.Clear();
        // A blank line yields an empty array that matches no case, so the frame runs with no new
        // input.
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (words)
        {
            // A value that doesn't parse fails the guard and the line sets nothing.
            case ["Horizontal" or "Vertical", var value] when float.TryParse(value, out var axis):
                Input.axes[words[0]] = axis;
                break;
            case ["space" or "escape"]:
                Input.keys.Add(words[0]);
                break;
            case ["click", var method]:
                Send(method);
                break;
            case ["touch" or "leave", var a, var b]:
                // An unknown name gives null, and Contact then does nothing.
                Contact(Find(a)?.GetComponent<Collider2D>(), Find(b)?.GetComponent<Collider2D>(), words[0] == "touch");
                break;
        }
        Send("FixedUpdate");
        Send("Update");
        // LoadScene only changes the index, so the old scene finishes both updates before it is
        // replaced.
        if (SceneManager.GetActiveScene().buildIndex != scene)
        {
            Load();
        }
    }

    // Records the contact on both colliders and tells both objects of it.
    void Contact(Collider2D a, Collider2D b, bool touch)
    {
        if (a == null || b == null)
        {
            return;
        }
        var trigger = a.isTrigger || b.isTrigger;
        var message = (trigger ? "OnTrigger" : "OnCollision") + (touch ? "Enter2D" : "Exit2D");
        // Each side records the other; two touches add it twice, and one leave removes only one
        // entry.
        foreach (var (self, other) in new[] { (a, b), (b, a) })
        {
            if (touch)
            {
                self.touching.Add(other);
            }
            else
            {
                self.touching.Remove(other);
            }
            // This bypasses Send, so an inactive object also gets contact messages.
            self.gameObject.SendMessage(message, trigger ? other : new Collision2D { gameObject = other.gameObject });
        }
    }

    public override string ToString()
    {
        var text = $"scene {scene}: {string.Join(" ", Active().Select(o => o.name))}";
        var player = Find("Player");
        var body = player?.GetComponent<Rigidbody2D>();
        var moviment = player?.GetComponent<PlayerMoviment>();
        // Menus have no Player, so they print only the scene line.
        return body == null ? text : text + $"\nvelocity ({body.velocity.x}, {body.velocity.y}) gravityScale "
            + $"{body.gravityScale} isGrounded {moviment.isGrounded} isVined {moviment.isVined}";
    }
}
