// The start: builds the scenes, then turns typed commands, one a line, into the player's taps,
// joystick drags, keys, passing time and the app's focus, until the input ends or the game quits.
using System;
using System.Globalization;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Host
{
    /// <summary>One frame: 1/60 s.</summary>
    public const float Step = 1f / 60;
    static bool pointerDown;

    public static void Main()
    {
        Boot();
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null)
            Run(line);
    }

    /// <summary>Starts the program: scene 0.</summary>
    public static void Boot()
    {
        Scenes.Register();
        pointerDown = false;
        Engine.Boot(0);
    }

    public static void Run(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string command = string.Join(" ", words);
        float x, y;
        if (words.Length == 2 && words[0] == "click")
            Click(words[1]);
        else if (words.Length == 3 && words[0] == "drag" && Number(words[1], out x) && Number(words[2], out y))
            Drag(x, y);
        else if (command == "release")
            Release();
        else if (command == "key escape")
            Escape();
        else if (words.Length == 2 && words[0] == "wait" && Number(words[1], out x))
            Wait(x);
        else if (command == "background" || command == "foreground")
            Focus(command == "foreground");
        else if (command == "show")
            Show();
        else if (words.Length > 0)
            Console.WriteLine("unknown command: " + line);
    }

    static bool Number(string word, out float value)
    {
        return float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
    }

    public static void Click(string name)
    {
        Button button = Engine.Objects.Where(o => o.name == name).Select(o => o.GetComponent<Button>()).FirstOrDefault(b => b != null);
        if (button == null)
        {
            Console.WriteLine("no button " + name);
            return;
        }
        // As the engine's event system does, a script's exception is logged and the game goes on.
        try
        {
            button.onClick();
        }
        catch (Exception e)
        {
            Debug.LogError(e);
        }
    }

    /// <summary>The pointer on the joystick at screen pixels (x, y): down first, then the drag.</summary>
    public static void Drag(float x, float y)
    {
        GameObject stick = Engine.Objects.FirstOrDefault(o => o.GetComponent<IDragHandler>() != null);
        if (stick == null)
        {
            Console.WriteLine("no joystick");
            return;
        }
        PointerEventData pointer = new PointerEventData { position = new Vector2(x, y) };
        if (!pointerDown)
            stick.GetComponent<IPointerDownHandler>().OnPointerDown(pointer);
        pointerDown = true;
        stick.GetComponent<IDragHandler>().OnDrag(pointer);
    }

    public static void Release()
    {
        GameObject stick = Engine.Objects.FirstOrDefault(o => o.GetComponent<IPointerUpHandler>() != null);
        if (stick != null && pointerDown)
            stick.GetComponent<IPointerUpHandler>().OnPointerUp(new PointerEventData());
        pointerDown = false;
    }

    /// <summary>Escape, the phone's back key, down for one frame.</summary>
    public static void Escape()
    {
        Engine.Press(KeyCode.Escape);
        Engine.Frame(Step);
    }

    public static void Wait(float seconds)
    {
        for (int i = 0; i < Math.Round(seconds / Step) && !Engine.quit; i++)
            Engine.Frame(Step);
    }

    /// <summary>The app loses or regains focus, as a phone sends it when it goes to the background.</summary>
    public static void Focus(bool focus)
    {
        Engine.Broadcast("OnApplicationPause", !focus);
        Engine.Broadcast("OnApplicationFocus", focus);
    }

    /// <summary>Each active object with a text, an image or a sprite: its position, then what it shows.</summary>
    public static void Show()
    {
        foreach (GameObject shown in Engine.Objects)
        {
            TextMeshProUGUI text = shown.GetComponent<TextMeshProUGUI>();
            Image image = shown.GetComponent<Image>();
            SpriteRenderer sprite = shown.GetComponent<SpriteRenderer>();
            if (text != null)
                Console.WriteLine("{0} {1} \"{2}\"", shown.name, (Vector2)shown.transform.position, text.text);
            else if (image != null)
                Console.WriteLine("{0} {1} {2} fill {3:0.00} alpha {4:0.00}", shown.name, (Vector2)shown.transform.position, image.sprite == null ? "-" : image.sprite.name, image.fillAmount, image.color.a);
            else if (sprite != null)
                Console.WriteLine("{0} {1} {2}", shown.name, (Vector2)shown.transform.position, sprite.sprite.name);
        }
    }
}
