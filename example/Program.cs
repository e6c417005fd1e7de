// The start: does Unity's part for the game's scripts. It registers the two scenes, loads
// "Menu", turns lines on standard input into clicks, keys and waits, and prints the screen.
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    public static void Main()
    {
        Start();
        Console.Write(Screen());
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            if (line.Trim() == "")
                continue;
            Console.WriteLine("> " + line);
            try { Do(line); }
            catch (Exception e) { Console.WriteLine(e is ArgumentException ? e.Message : e.ToString()); }
            Console.Write(Screen());
        }
        EngineLoop.Quit();
    }

    // Loads a scene, "Menu" on launch, and runs its first frame.
    public static void Start(string scene = "Menu")
    {
        EngineLoop.Scenes["Menu"] = Scenes.Menu;
        EngineLoop.Scenes["GamePlay"] = Scenes.GamePlay;
        SceneManager.LoadScene(scene);
        EngineLoop.Frame();
        EngineLoop.Frame();
    }

    // One host event: click NAME, key KEY, wait SECONDS, fire NAME, pause or resume. A frame follows
    // each; fire runs frames until the bullet is gone.
    public static void Do(string line)
    {
        string[] words = line.Trim().Split(' ', 2);
        string arg = words.Length > 1 ? words[1].Trim() : "";
        switch (words[0])
        {
            case "click":
                Button button = EngineLoop.Active().Select(o => o.GetComponent<Button>()).FirstOrDefault(b => b && b.name == arg && Pressable(b));
                if (!button)
                    throw new ArgumentException("no button to press: " + arg);
                button.onClick.Invoke();
                break;
            case "key":
                EngineLoop.PressKey(Enum.Parse<KeyCode>(arg));
                break;
            case "wait":
                for (int i = (int)Math.Round(float.Parse(arg, CultureInfo.InvariantCulture) / Time.fixedDeltaTime); i > 0; i--)
                    EngineLoop.Frame();
                return;
            case "fire":
                Transform target = (GameObject.Find(arg) ?? throw new ArgumentException("nothing named " + arg)).transform;
                Vector3 from = target.position - new Vector3(0, 0, 4);
                GameObject bullet = UnityEngine.Object.Instantiate(Scenes.Bullet, from, Quaternion.LookRotation(target.position - from));
                while (bullet)
                    EngineLoop.Frame();
                return;
            case "pause":
            case "resume":
                EngineLoop.Pause(words[0] == "pause");
                break;
            default:
                throw new ArgumentException("unknown event: " + line);
        }
        EngineLoop.Frame();
    }

    // A button can be pressed when it and every canvas group above it let it.
    static bool Pressable(Button b)
    {
        for (Transform t = b.transform; t; t = t.parent)
        {
            CanvasGroup g = t.GetComponent<CanvasGroup>();
            if (g && !(g.interactable && g.blocksRaycasts))
                return false;
        }
        return b.enabled && b.interactable;
    }

    // Each active text, button and set image, and the scene's root objects.
    public static string Screen()
    {
        var s = new StringBuilder("== scene " + EngineLoop.scene + "\n");
        foreach (GameObject o in EngineLoop.Active())
        {
            string line = "";
            Text text = o.GetComponent<Text>();
            if (text && text.enabled)
                line += " \"" + text.text + "\"";
            Button b = o.GetComponent<Button>();
            if (b)
                line += Pressable(b) ? " [press]" : " [locked]";
            Image i = o.GetComponent<Image>();
            if (i && i.enabled)
                line += (i.sprite ? " sprite " + i.sprite.name : "") + (i.fillAmount < 1 ? " fill " + i.fillAmount.ToString("0.##", CultureInfo.InvariantCulture) : "") + (i.color.Equals(Color.white) ? "" : " " + i.color);
            int depth = 1;
            for (Transform t = o.transform.parent; t; t = t.parent)
                depth++;
            if (line != "")
                s.AppendLine(new string(' ', 2 * depth) + o.name + ":" + line);
        }
        return s.AppendLine("  objects: " + string.Join(", ", EngineLoop.Active().Where(o => !o.transform.parent).Select(o => o.name))).ToString();
    }
}
