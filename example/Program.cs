// The start: a host that plays Unity's part for the game's scripts; the README lists its commands.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

Host.Load("Splash");
Console.WriteLine(Status());
// The splash test shows that one second is exactly enough for Splash to move on to Menu, so the
// status line below names Menu.
Host.Run(1);
Console.WriteLine(Status());
string line;
while ((line = Console.ReadLine()) != null)
{
    // An empty line gives one empty word, which reaches the default branch and types nothing.
    string[] words = line.Split(' ');
    // Fetched for each command because every Load replaces the scripts; outside Game it is null
    // and the ?. calls do nothing.
    UIscript ui = Host.Get<UIscript>();
    switch (words[0])
    {
        case "go": Host.Get<PassHolderScript>()?.GameStart(); break;
        // InvariantCulture makes "wait 0.5" parse the same under every locale.
        case "wait": Host.Run(float.Parse(words[1], CultureInfo.InvariantCulture)); break;
        case "pause": ui?.Pause(); break;
        case "unpause": ui?.unPause(); break;
        case "restart": ui?.Restart(); break;
        case "menu": ui?.Menu(); break;
        case "rate": ui?.Rate(); break;
        case "mute": Host.Get<MuteScript>()?.Mute(); break;
        case "play": Application.LoadLevel("Game"); break;
        // Any other word counts as keypad input with its non-digits dropped, so "12a3" presses 1,
        // 2 and 3.
        default: Host.Type(words[0]); break;
    }
    // Restart, menu and play only set requestedLevel; loading here puts the new level into the
    // status line at once.
    Host.LoadRequested();
    Console.WriteLine(Status());
}

string Status()
{
    PassHolderScript holder = Host.Get<PassHolderScript>();
    // The leading empty string starts the join with " | ", as in "Game | Pass:1234 | typed 12 |
    // ...".
    string texts = holder == null ? "" : string.Join(" | ", "", holder.sorulanPassText.text, "typed " + holder.girilenPassText.text,
        "timer " + holder.timerText.text, holder.scoreText.text, holder.highScoreText.text);
    return Application.loadedLevelName + texts + " | shown: " + string.Join(" ", Host.panels.Where(panel => panel.activeSelf)
        .Select(panel => panel.name)) + " | volume " + AudioListener.volume;
}

public static class Host
{
    /// <summary>
    /// 1/64 is exact in binary, so an invoke delay of 1 reaches exactly 0 on frame 64 with no
    /// rounding drift.
    /// </summary>
    public const float Step = 1f / 64;
    /// <summary>
    /// The current level's scripts in Add order, which is the order of their Start and Update
    /// calls; Get returns the first one of a type.
    /// </summary>
    public static readonly List<MonoBehaviour> scripts = new();
    public static readonly List<GameObject> panels = new();

    public static T Get<T>() => scripts.OfType<T>().FirstOrDefault();

    public static void Load(string level)
    {
        Application.loadedLevelName = level;
        // Cleared so that LoadRequested does not load this level again on every frame.
        Application.requestedLevel = null;
        scripts.Clear();
        panels.Clear();
        if (level == "Splash")
        {
            Add<SplashScript>();
        }
        if (level == "Menu")
        {
            MuteScript mute = Add<MuteScript>();
            mute.gameObject.AddComponent<Image>();
            mute.mutedSprite = new Sprite();
            mute.unMutedSprite = new Sprite();
        }
        if (level == "Game")
        {
            PassHolderScript holder = Add<PassHolderScript>();
            holder.sorulanPassText = new Text();
            holder.girilenPassText = new Text();
            holder.timerText = new Text();
            holder.scoreText = new Text();
            holder.highScoreText = new Text();
            holder.readyGoHolder = Panel("readyGo", true);
            holder.errorImage = Panel("error", false);
            holder.whitePanel = Panel("white", false);
            holder.deathPanel = Panel("death", false);
            holder.AS = new AudioSource();
            holder.buttonAuido = new AudioClip { name = "button" };
            holder.dogruSfireAudio = new AudioClip { name = "right" };
            holder.yanlisSifreAudio = new AudioClip { name = "wrong" };
            holder.patlamaAudio = new AudioClip { name = "boom" };
            holder.timeRemaining = 10;
            holder.AMS = Add<AudioManagerScript>();
            holder.AMS.audios = new[] { new AudioSource() };
            UIscript ui = Add<UIscript>();
            ui.pausePanel = Panel("pause", false);
            ui.anim = new Animator();
            Add<NumberScript>().PHS = holder;
        }
        // Start runs only after all the wiring above, so each Start sees its references already
        // set.
        scripts.ForEach(script => Call(script, "Start"));
    }

    // Frames: each script's due invokes and Update, then the level asked for.
    public static void Run(float seconds)
    {
        Time.deltaTime = Step;
        // Rounded to whole frames: 9.9 s is 633.6 steps, so 634 frames run.
        for (int frame = 0; frame < Math.Round(seconds / Step); frame++)
        {
            foreach (MonoBehaviour script in scripts)
            {
                // The keys are copied because due methods are removed, and may Invoke again, while
                // the loop runs.
                foreach (string method in script.invoked.Keys.ToArray())
                {
                    // The delay is lowered before the comparison, so a delay of 0 fires on the
                    // next frame.
                    if ((script.invoked[method] -= Step) <= 0)
                    {
                        script.invoked.Remove(method);
                        Call(script, method);
                    }
                }
                Call(script, "Update");
            }
            // Loading after the scripts loop keeps scripts from being cleared while it is
            // enumerated.
            LoadRequested();
        }
    }

    // The keypad's digit buttons.
    public static void Type(string digits)
    {
        foreach (char digit in digits.Where(char.IsDigit))
        {
            Get<NumberScript>()?.NumberPress(digit.ToString());
        }
    }

    public static void LoadRequested()
    {
        if (Application.requestedLevel != null)
        {
            Load(Application.requestedLevel);
        }
    }

    private static T Add<T>() where T : MonoBehaviour, new()
    {
        T script = new GameObject(typeof(T).Name).AddComponent<T>();
        scripts.Add(script);
        return script;
    }

    private static GameObject Panel(string name, bool shown)
    {
        GameObject panel = new(name);
        panel.SetActive(shown);
        panels.Add(panel);
        return panel;
    }

    private static void Call(MonoBehaviour script, string method)
    {
        // Only non-public instance methods are found, and a missing one is skipped.
        script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(script, null);
    }
}
