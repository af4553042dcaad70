// The example: starts the game as Unity would, from its first scene, and hands the player's typed
// input to it, one command a line, until the input ends. The game's log lines print as they come.
using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;

public static class Host
{
    public static void Main(string[] args)
    {
        // The flag is read only when it is the sole argument pair; the invariant culture makes
        // "0.75" parse the same under any locale, and the value must be set before Start so that
        // Scenes.MainCamera copies it into the camera.
        if (args.Length == 2 && args[0] == "--aspect") Scenes.aspect = float.Parse(args[1], CultureInfo.InvariantCulture);
        Start();
        string line;
        while ((line = Console.ReadLine()) != null) Execute(line, Console.Out);
    }

    /// <summary>
    /// Engine.Play resets the statics, then calls Scenes.Build with "Splash"; the game scene is
    /// built later, when a script loads it and a frame ends.
    /// </summary>
    public static void Start() { Engine.Play("Splash", Scenes.Build); }

    /// <summary>
    /// The first word picks the action and the rest are its arguments. Replies and errors go to the
    /// given writer, while Debug.Log lines still go to the console.
    /// </summary>
    public static void Execute(string line, TextWriter output)
    {
        // Empty entries are dropped, so doubled spaces do no harm and a blank line gives no words,
        // which falls to the empty case.
        string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // A missing argument, a number that does not parse or an unknown widget throws; the
        // message is written and the next line is still read.
        try
        {
            switch (w.Length == 0 ? "" : w[0])
            {
                case "": break;
                // "frames 3" runs three frames; zero or a negative count runs none.
                case "frames": for (int i = int.Parse(w[1]); i > 0; i--) Engine.Frame(); break;
                // "click levels 2" presses the third element of the levels array; without an index
                // the field itself must be a Button. The click carries no event data.
                case "click": Widget(w[1], w.Length > 2 ? int.Parse(w[2]) : -1).OnPointerClick(null); break;
                // The touch becomes visible to GetMouseButtonDown(0) only after the next frame
                // starts, so a "frames" command must follow.
                case "tap": Input.Touch(); break;
                case "hold": Input.Hold(float.Parse(w[1], CultureInfo.InvariantCulture), float.Parse(w[2], CultureInfo.InvariantCulture)); break;
                case "release": Input.Release(); break;
                // On a 4:3 screen (aspect 0.75) the hor_34 view is driven, otherwise hor. Setting
                // CurrentPage clamps the page and raises onPageChange only when the page changes.
                case "swipe": (Camera.main.aspect == 0.75f ? UIManager.ui_mgr.hor_34 : UIManager.ui_mgr.hor).CurrentPage = int.Parse(w[1]); break;
                // The number is a character index in the text with its link tags left out.
                case "link": GameObject.Find("TextPic").GetComponent<TextPic>().OnPointerClick(int.Parse(w[1])); break;
                case "mouseup": GameObject.Find(w[1]).SendMessage("OnMouseUpAsButton"); break;
                case "state": State(output); break;
                default: output.WriteLine("unknown command: " + line); break;
            }
        }
        catch (Exception e)
        {
            output.WriteLine("cannot do '" + line + "': " + e.Message);
        }
    }

    // A UIManager widget by its field name, with the index for an array.
    static Button Widget(string name, int index)
    {
        // Only public fields are found; an unknown name makes GetField return null, and the
        // resulting exception is reported by Execute, as is an index out of range.
        object value = typeof(UIManager).GetField(name).GetValue(UIManager.ui_mgr);
        return (Button)(index < 0 ? value : ((Array)value).GetValue(index));
    }

    // What a player would see, a line each.
    static void State(TextWriter output)
    {
        UIManager ui = UIManager.ui_mgr;
        // While the splash runs there is no UIManager yet, so only the loading bar's fill is
        // shown. Between scenes, when the bar is gone too, a fixed line is written.
        if (ui == null)
        {
            GameObject bar = GameObject.Find("LoadingBar");
            output.WriteLine(bar ? "splash: loading " + bar.GetComponent<Image>().fillAmount.ToString("F2") : "loading the game scene");
            return;
        }
        output.WriteLine("page: " + UIManager.MenuPage.active.GetType().Name);
        foreach (FieldInfo f in typeof(UIManager).GetFields())
        {
            object value = f.GetValue(ui);
            // A single widget is wrapped in a one-element array. A field that holds no Component
            // gives a null element, which fails both type checks below and is skipped.
            Component[] widgets = value as Component[] ?? new[] { value as Component };
            for (int i = 0; i < widgets.Length; i++)
                if (widgets[i] is Graphic || widgets[i] is Button)
                    if (widgets[i].gameObject.activeInHierarchy)
                        output.WriteLine("  " + f.Name + (value is Array ? " " + i : "") + ": " + Describe(widgets[i]));
        }
        GameController game = GameController.mainController;
        output.WriteLine("score label: " + game.score_label.text);
        output.WriteLine("camera: " + game.cam.backgroundColor + " rotation " + game.cam.transform.eulerAngles);
        output.WriteLine("ball: " + game.ball.transform.position + " platforms " + game.blocks.Count);
        output.WriteLine("banner: " + (BannerView.last != null && BannerView.last.showing ? "shown" : "hidden"));
        output.WriteLine("audio paused: " + AudioListener.pause);
        output.WriteLine("music volume: " + MusicPlay.sharedPlayer.audioSource.volume + ", played: " + string.Join(" ", AudioSource.played));
        // Clearing the list means each state shows only the sounds played since the previous one.
        AudioSource.played.Clear();
        output.WriteLine("saved: Levels=" + PlayerPrefs.GetString("Levels") + " Sound=" + PlayerPrefs.GetInt("Sound")
            + " Best=" + PlayerPrefs.GetInt("Best") + " AdsNo=" + PlayerPrefs.GetInt("AdsNo"));
        // The status text is private, so it is read by reflection from the object named
        // "LeaderboardsLink".
        object status = typeof(LeaderboardsLink).GetField("mStatusText", BindingFlags.NonPublic | BindingFlags.Instance)
            .GetValue(GameObject.Find("LeaderboardsLink").GetComponent<LeaderboardsLink>());
        output.WriteLine("leaderboard: " + string.Join(", ", Local.boards) + " (" + status + ")");
    }

    static string Describe(Component widget)
    {
        if (widget is Text) return "\"" + ((Text)widget).text + "\"";
        Image image = widget is Button ? ((Button)widget).image : (Image)widget;
        // A child Text is the widget's label: the level buttons show "1" to "11" and "endless".
        // Without one, the image's sprite name is shown, or just "image".
        Text label = widget.transform.childCount > 0 ? widget.transform.GetChild(0).GetComponent<Text>() : null;
        string shown = label != null ? "\"" + label.text + "\"" : image.sprite ? "sprite " + image.sprite.name : "image";
        return shown + (widget is Button ? ((Button)widget).interactable ? ", pressable" : ", not pressable" : "");
    }
}
