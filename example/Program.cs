// Does Unity's part for the game: builds the scene in code, sets the scripts' serialized fields as Unity's
// scene loader does, turns the key commands typed on standard input into frames and prints what the screen shows.
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

Room.Build();
Console.WriteLine("Keys, one a line: w, a, s, d [N] hold a direction N frames; space, i, enter; wait N.");
for (string line; (line = Console.ReadLine()) != null;)
    Console.WriteLine(Room.Play(line) ? Room.Screen() : $"Can't read \"{line}\", skipped.");

public static class Room
{
    public const int TimeOffset = 100; // how far along x the past room lies from the present one

    public static PlayerController present, past;
    private static Inventorybox inventory;
    private static GameObject[] slots;
    private static Dictionary<GameObject, bool> shown;

    private static readonly Dictionary<string, (float horizontal, float vertical, KeyCode? key)> commands = new()
    {
        ["w"] = (0f, 1f, null), ["a"] = (-1f, 0f, null), ["s"] = (0f, -1f, null), ["d"] = (1f, 0f, null),
        ["space"] = (0f, 0f, KeyCode.Space), ["i"] = (0f, 0f, KeyCode.I), ["enter"] = (0f, 0f, KeyCode.Return),
        ["wait"] = (0f, 0f, null),
    };

    public static void Build()
    {
        Engine.objects.Clear();
        ItemAsset assets = Obj("ItemAsset").AddComponent<ItemAsset>();
        foreach (FieldInfo field in typeof(ItemAsset).GetFields().Where(f => f.FieldType == typeof(Sprite)))
            field.SetValue(assets, new Sprite { name = field.Name });

        CameraFollow camera = Obj("Main Camera").AddComponent<CameraFollow>();
        present = Player("Player (present)", 0f);
        past = Player("Player (past)", TimeOffset);
        slots = Enumerable.Range(1, 4).Select(i => Obj("Slot " + i)).ToArray();
        foreach (GameObject slot in slots)
            slot.AddComponent<SpriteRenderer>();
        inventory = Add<Inventorybox>(Obj("Inventory"), ("slots", slots));
        inventory.transform.localPosition = new Vector3(-7.8f, -7.675f, 10f);
        Set(camera, ("playerPresent", present), ("playerPast", past));
        Set(present, ("timeZone", -TimeOffset), ("mainCamera", camera), ("otherPlayer", past), ("inventory", inventory));
        Set(past, ("timeZone", TimeOffset), ("mainCamera", camera), ("otherPlayer", present), ("inventory", inventory));

        Thing<Bucket>("Bucket", 3f, 0f).gameObject.AddComponent<SpriteRenderer>().sprite = assets.bucket;
        Thing<WaterBarrel>("Water barrel", 4f, -3f);
        Thing<GunPowderBarrel>("Gunpowder barrel", 6f, -3f);
        Key key = Thing<Key>("Key", -5f, 5.6f);
        Thing<Shelf>("Shelf", -5f, 4f, ("key", key.gameObject));
        Thing<Door>("Door", 0f, 4f);
        Thing<Reactor>("Reactor", 7f, 1f, ("presentTime", true));
        Thing<TextInteractable>("Poster", 4f, 4f, ("text", "A Poster of the Reactor 3000: \"Power for the whole Building!\""));
        TimeRift portal = Thing<TimeRift>("Time rift", -7f, -3f);

        Thing<OilBarrel>("Oil barrel", TimeOffset + 4f, -3f);
        Thing<Reactor>("Reactor (past)", TimeOffset + 7f, 1f, ("presentTime", false),
            ("text", "I pulled the Lever. Something rumbled behind the Walls."),
            ("barrel1", Obj("Barrel 1", TimeOffset + 6f, 3f)), ("barrel2", Obj("Barrel 2", TimeOffset + 7f, 3f)),
            ("hole1", Hidden(Obj("Hole 1", TimeOffset - 6f, 0f))), ("hole2", Hidden(Obj("Hole 2", TimeOffset + 6f, 0f))),
            ("rubble", Obj("Rubble", TimeOffset - 2f, 4f)), ("door1", Obj("Door 1", TimeOffset, 4f)), ("door2", Obj("Door 2", TimeOffset + 1f, 4f)));
        Set(portal, ("otherTime", Thing<TimeRift>("Time rift (past)", TimeOffset - 7f, -3f, ("otherTime", portal))));

        Add<Tutorial>(Obj("Tutorial"), ("player1", present), ("player2", past), ("portal", Hidden(portal.gameObject)),
            ("wasd", Hidden(Obj("WASD hint"))), ("spaceKey", Hidden(Obj("Space hint"))), ("iKey", Hidden(Obj("I hint"))));
        GameObject text = Obj("Text");
        Add<Textfield>(text, ("instance", text.AddComponent<Text>()), ("player1", present), ("player2", past),
            ("textbox", Obj("Textbox").AddComponent<Textbox>()));
        shown = Engine.objects.ToDictionary(o => o, o => o.activeSelf);
    }

    // Runs the frames of one typed command; false when it can't be read.
    public static bool Play(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        int count = 1;
        if (words.Length is 0 or > 2 || !commands.TryGetValue(words[0], out var command) ||
            words.Length == 2 && (!int.TryParse(words[1], out count) || count < 1))
            return false;

        for (int frame = 0; frame < count; frame++)
        {
            Input.horizontal = command.horizontal;
            Input.vertical = command.vertical;
            Input.keysDown.Clear();
            if (frame == 0 && command.key != null)
                Input.keysDown.Add(command.key.Value);
            Input.anyKeyDown = frame == 0 && words[0] != "wait";
            Engine.Frame();
        }
        Input.horizontal = Input.vertical = 0f;
        Input.keysDown.Clear();
        Input.anyKeyDown = false;
        return true;
    }

    public static PlayerController Active => past.HasTeleported() ? past : present;

    // The letters the text box has written so far, without the transparent rest.
    public static string Written()
    {
        return GameObject.Find("Text").GetComponent<Text>().text.Split("</color>")[0].Replace("<color=#ffffffff>", "");
    }

    public static string Screen()
    {
        List<string> lines = new List<string>();
        if (Written() != "")
            lines.Add("text: " + Written());

        Vector3 at = Active.transform.position;
        lines.Add($"time: {(Active == past ? "past" : "present")}, player at ({at.x:0.0}, {at.y:0.0})");

        int lifted = (int)MathF.Round((inventory.transform.localPosition.y + 7.97f) / 1.49f);
        int held = Enum.GetValues<Item.ItemType>().Count(present.HasItem);
        if (Math.Min(lifted, held) > 0)
            lines.Add("inventory: " + string.Join(", ", slots.Take(Math.Min(lifted, held)).Select(s => s.GetComponent<SpriteRenderer>().sprite.name)));

        foreach (bool visible in new[] { true, false })
        {
            List<string> changed = Engine.objects.Where(o => shown[o] != visible && o.activeSelf == visible).Select(o => o.name).ToList();
            if (changed.Count > 0)
                lines.Add((visible ? "shown: " : "hidden: ") + string.Join(", ", changed));
        }
        shown = Engine.objects.ToDictionary(o => o, o => o.activeSelf);
        return string.Join(Environment.NewLine, lines);
    }

    private static GameObject Obj(string name, float x = 0f, float y = 0f)
    {
        GameObject obj = new GameObject(name);
        obj.transform.position = new Vector3(x, y, 0f);
        return obj;
    }

    private static GameObject Hidden(GameObject obj)
    {
        obj.SetActive(false);
        return obj;
    }

    private static PlayerController Player(string name, float x)
    {
        GameObject obj = Obj(name, x);
        obj.tag = "Player";
        obj.AddComponent<Rigidbody2D>();
        obj.AddComponent<BoxCollider2D>();
        PlayerController player = obj.AddComponent<PlayerController>();
        Set(player, ("animator", obj.AddComponent<Animator>()));
        return player;
    }

    // An interactable, with a trigger box that reaches a player standing beside it.
    private static T Thing<T>(string name, float x, float y, params (string, object)[] fields) where T : Component, new()
    {
        GameObject obj = Obj(name, x, y);
        BoxCollider2D reach = obj.AddComponent<BoxCollider2D>();
        reach.isTrigger = true;
        reach.size = new Vector2(2f, 2f);
        return Add<T>(obj, fields);
    }

    private static T Add<T>(GameObject obj, params (string, object)[] fields) where T : Component, new()
    {
        T component = obj.AddComponent<T>();
        Set(component, fields);
        return component;
    }

    private static void Set(object target, params (string name, object value)[] fields)
    {
        foreach (var (name, value) in fields)
            target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
    }
}
