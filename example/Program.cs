// The start. It does the host's part: it builds the room in code, as the scene would (the scene is
// not part of the sources), runs the frames, turns typed commands into input and prints the screen.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.InputSystem;
using UnityEngine.UI;

/// <summary>
/// The room, with the scripts wired as the Inspector would; frames run at a fixed 50 a second.
/// </summary>
public class Room
{
    /// <summary>
    /// Each frame lasts 1/50 = 0.02 seconds, so a number of seconds becomes seconds × 50 frames.
    /// </summary>
    public const int FramesPerSecond = 50;
    public const string Usage = "commands: w, a, s or d [seconds], e, wait S, toggle N (1 to 6), confirm, quit";
    /// <summary>
    /// Each tag gets one object, and index i is placed at x = 8i, z = 5. The order of this array
    /// therefore sets the positions and the search order in Screen.
    /// </summary>
    public static readonly string[] Tags = { "FridgeDoor", "Clipboard", "Pot", "Trashcan", "Pet", "Note", "Bucket", "Mop", "Toy", "EntranceDoor", "Pictures" };
    /// <summary>
    /// Indexed by the command's position in "wasd", so d gives (1, 0): the player moves along +x.
    /// </summary>
    private static readonly Vector2[] Directions = { new Vector2(0, 1), new Vector2(-1, 0), new Vector2(0, -1), new Vector2(1, 0) };

    public GameObject player, intro, prompt, dialogueBox, fridgePanel;
    public List<GameObject> objects = new List<GameObject>();
    public Material outline = new Material(), noOutline = new Material();
    public TextMeshProUGUI dialogueText, resultText;
    public Toggle[] toggles = new Toggle[6];
    public Button confirm;
    /// <summary>
    /// Counts every frame run through Frame and gives the time shown by Screen.
    /// </summary>
    public int frames;

    public Room()
    {
        // This must run before any GameObject is made, because each new object adds itself to the
        // engine's list. Calling it empties the list from the previous room and shows the cursor
        // again.
        Engine.NewScene();
        player = new GameObject { tag = "Player" };
        // AddComponent runs Awake at once, but Start waits for the first Frame. Fields set after
        // AddComponent in this constructor are therefore in place before any Start runs.
        Set(player.AddComponent<PlayerControler>(), "speed", 4f);
        intro = new GameObject();
        new GameObject().AddComponent<CountDownStart>().initialMessage = intro;
        prompt = new GameObject();
        prompt.SetActive(false);
        dialogueBox = new GameObject();
        dialogueBox.SetActive(false);
        // The text sits on a child of the dialogue box, so it is live only while the box is.
        dialogueText = Child(dialogueBox).AddComponent<TextMeshProUGUI>();

        fridgePanel = new GameObject();
        var canvasGroup = fridgePanel.AddComponent<CanvasGroup>();
        // The panel starts invisible and takes no clicks. FridgeShown stays false until
        // blocksRaycasts turns true.
        canvasGroup.alpha = 0;
        canvasGroup.blocksRaycasts = false;
        fridgePanel.AddComponent<FridgeManager>().fridgeUI = fridgePanel;
        var check = fridgePanel.AddComponent<CheckSelectedIngredients>();
        for (int i = 0; i < toggles.Length; i++)
        {
            var ingredient = Child(fridgePanel);
            ingredient.tag = "Ingredient";
            // Gives the names "Ingredient 01" to "Ingredient 06", so toggles[i] carries number i +
            // 1 here.
            ingredient.name = "Ingredient 0" + (i + 1);
            toggles[i] = ingredient.AddComponent<Toggle>();
        }
        confirm = check.confirmButton = Child(fridgePanel).AddComponent<Button>();
        resultText = check.finalText = Child(fridgePanel).AddComponent<TextMeshProUGUI>();

        for (int i = 0; i < Tags.Length; i++)
        {
            var item = new GameObject { tag = Tags[i] };
            item.transform.position = new Vector3(8 * i, 0, 5);
            // Slot 1 holds the outline. Screen and the tests compare that slot by reference
            // against outline or noOutline, while slot 0 is a fresh material for each object.
            item.AddComponent<MeshRenderer>().materials = new[] { new Material(), noOutline };
            var engaged = item.AddComponent<EngagedObject>();
            engaged.interactible = item;
            engaged.interactButton = prompt;
            engaged.dialogueBox = dialogueBox;
            engaged.dialogueText = dialogueText;
            engaged.fridgeUI = fridgePanel;
            engaged.script = item.AddComponent<ObjectMessage>();
            // These fields are private, so they are set by reflection.
            Set(engaged, "Outline", outline);
            Set(engaged, "noOutline", noOutline);
            objects.Add(item);
        }
    }

    /// <summary>
    /// The fridge panel takes clicks and is seen only while live and blocking raycasts.
    /// </summary>
    public bool FridgeShown => fridgePanel.activeInHierarchy && fridgePanel.GetComponent<CanvasGroup>().blocksRaycasts;

    /// <summary>
    /// Carries out one command and gives the screen; an unknown command or a bad number gives the
    /// list of commands and changes nothing.
    /// </summary>
    public string Run(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string command = words.Length > 0 ? words[0] : "";
        float number = 1;
        // At most one argument is allowed, and it must be a non-negative number in invariant
        // culture. A bare "d" moves for the default 1 second, while "wait -1" or "d x" return
        // Usage before any frame runs.
        if (words.Length > 2 || words.Length == 2 && !(float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out number) && number >= 0))
        {
            return Usage;
        }
        // Only a single letter can match; "wait" is longer and gives -1.
        int direction = command.Length == 1 ? "wasd".IndexOf(command) : -1;
        if (direction >= 0)
        {
            var controller = player.GetComponent<PlayerControler>();
            // Acts as if the key were held for the given time and then released with a zero
            // vector. For example, "d 0.5" runs 25 frames moving right, then stops.
            controller.Move(new InputAction.CallbackContext(Directions[direction]));
            Wait(number);
            controller.Move(new InputAction.CallbackContext(new Vector2(0, 0)));
        }
        else if (command == "e" && words.Length == 1)
        {
            // Runs a single frame with key "e", so GetKeyDown("e") is true for that frame only.
            Frame("e");
        }
        else if (command == "wait" && words.Length == 2)
        {
            Wait(number);
        }
        else if (command == "toggle" && words.Length == 2 && number % 1 == 0 && number >= 1 && number <= 6)
        {
            // While the panel is not shown, the command does nothing but still returns the screen.
            if (FridgeShown)
            {
                // Flipping isOn calls the onValueChanged listeners with the new value.
                toggles[(int)number - 1].isOn = !toggles[(int)number - 1].isOn;
            }
        }
        else if (command == "confirm" && words.Length == 1)
        {
            if (FridgeShown)
            {
                // Calls the listeners as a click would.
                confirm.onClick.Invoke();
            }
        }
        else
        {
            return Usage;
        }
        return Screen();
    }

    public string Screen()
    {
        // For example, 55 frames show as "time 1.10s".
        var lines = new List<string> { $"time {(float)frames / FramesPerSecond:F2}s, player at {player.transform.position}, heading {player.transform.eulerAngles.y:F0}" };
        if (intro.activeInHierarchy)
        {
            lines.Add("intro panel shown");
        }
        // Find returns the first match in Tags order, so at most one outlined object is listed.
        var outlined = objects.Find(o => o.GetComponent<MeshRenderer>().materials[1] == outline);
        if (outlined != null)
        {
            lines.Add("outlined: " + outlined.tag);
        }
        if (prompt.activeInHierarchy)
        {
            lines.Add("prompt: press E");
        }
        if (dialogueBox.activeInHierarchy)
        {
            lines.Add("dialogue: " + dialogueText.text);
        }
        if (FridgeShown)
        {
            lines.Add("fridge: " + string.Join(" ", toggles.Select((t, i) => (t.isOn ? "[x]" : "[ ]") + (i + 1))) + " | " + resultText.text);
        }
        lines.Add("cursor " + (Cursor.visible ? "visible" : "hidden"));
        return string.Join("\n", lines);
    }

    private void Wait(float seconds)
    {
        // Math.Round rounds halves to even: 0.01 s gives 0.5 and so 0 frames, 0.03 s gives 2
        // frames, and 7.9 s gives 395.
        for (int i = (int)Math.Round(seconds * FramesPerSecond); i > 0; i--)
        {
            Frame(null);
        }
    }

    private void Frame(string key)
    {
        Engine.Frame(1f / FramesPerSecond, key);
        frames++;
    }

    private static GameObject Child(GameObject parent)
    {
        var child = new GameObject();
        child.transform.parent = parent.transform;
        return child;
    }

    /// <summary>
    /// Sets a private [SerializeField] field, as Unity's loader does.
    /// </summary>
    private static void Set(object component, string field, object value)
    {
        // GetField returns null when no such private instance field exists, and SetValue then
        // throws a NullReferenceException.
        component.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(component, value);
    }

    public static void Main()
    {
        var room = new Room();
        foreach (var item in room.objects)
        {
            Console.WriteLine(item.tag + " at " + item.transform.position);
        }
        Console.WriteLine(Usage);
        // Stops at the end of input or at a line that reads "quit" after trimming.
        for (string line; (line = Console.ReadLine()) != null && line.Trim() != "quit";)
        {
            Console.WriteLine(room.Run(line));
        }
    }
}
