// The start: does the Unity editor's and player's part for the scripts in src/. It lays out the two
// scenes as Unity would load them and passes typed input on to the stand-in's player loop.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// 11: Objects set inactive once level 0 is built. Find creates any of them that no attached script
/// names.
/// </summary>
public static class Program
{
    static readonly string[] hiddenInStart = "pleace setka setka_red skin_2 virus_skin2 skin_3".Split(' ');
    /// <summary>
    /// Objects set inactive once level 1 is built. Enumerable.Range(1, 14) appends r1 through r14,
    /// so the string ends in a space before the split.
    /// </summary>
    static readonly string[] hiddenInAction = ("finger noiz pleace wait in_progress s11 error DNA heart brain setka Processing"
        + " light1 light2 light3 strel Os " + string.Join(" ", Enumerable.Range(1, 14).Select(n => "r" + n))).Split(' ');

    public static void Main(string[] args)
    {
        // The first argument "action" starts at level 1; any other argument, or none, starts at
        // level 0. Build is handed to the player loop, which calls it on every load, including
        // later ones asked for by Application.LoadLevel.
        PlayerLoop.Run(args.FirstOrDefault() == "action" ? 1 : 0, Build);
        // Input ends at end of stream or once the loop is quitting, for example after Escape leads
        // to Application.Quit. Commands after that are never read.
        for (string line; !PlayerLoop.quit && (line = Console.ReadLine()) != null;)
        {
            var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            switch (words.FirstOrDefault())
            {
                case "press":
                    // A missing or unknown name gives null from Named, so the press lands on
                    // nothing.
                    PlayerLoop.Frame(press: true, target: Named(words.ElementAtOrDefault(1)));
                    break;
                case "release":
                    PlayerLoop.Frame(release: true);
                    break;
                case "esc":
                    PlayerLoop.Frame(escape: true);
                    break;
                // Seconds become whole frames of 0.02 s: "wait 7" runs 350 frames and "wait 0.01"
                // runs none, because it rounds to 0 at the midpoint. A missing or unparsable
                // number falls through to the help text.
                case "wait" when words.Length > 1 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out var seconds):
                    for (var frames = Math.Round(seconds / Time.deltaTime); frames > 0; frames--)
                        PlayerLoop.Frame();
                    break;
                case "look":
                    // Lists objects that are active with an enabled Renderer. Every GameObject
                    // gets a Renderer in its constructor, so GetComponent never yields null here.
                    foreach (var shown in PlayerLoop.objects.Where(o => o.activeSelf && o.GetComponent<Renderer>().enabled))
                    {
                        var r = shown.transform.rotation;
                        // An unrotated object prints its bare name. Any other rotation prints
                        // "NAME turned" with the four components to two decimals, formatted
                        // culture-independently.
                        Console.WriteLine(r.Equals(Quaternion.identity) ? shown.name : FormattableString.Invariant($"{shown.name} turned {r.x:0.00} {r.y:0.00} {r.z:0.00} {r.w:0.00}"));
                    }
                    break;
                default:
                    Console.WriteLine("commands: press NAME, release, esc, wait SECONDS, look");
                    break;
            }
        }
    }

    static void Build(int level)
    {
        if (level == 0)
        {
            Attach<start>("finger_off");
            Attach<skins>("skin_1_button", "is_skin_1");
            Attach<skins>("skin_2_button", "is_skin_2");
            Attach<randomRotate>("virus");
        }
        else
        {
            Attach<on_off>("power_on", "is_On");
            Attach<on_off>("power_off", "is_Off");
            Attach<action>("finger");
            Attach<noise>("noiz");
            Attach<sound>("error");
        }
        // Hiding runs after every Attach, so objects already made for script fields are the same
        // ones switched off here.
        foreach (var name in level == 0 ? hiddenInStart : hiddenInAction)
            Find(name).SetActive(false);
    }

    static GameObject Named(string name) => PlayerLoop.objects.FirstOrDefault(o => o.name == name);

    /// <summary>
    /// Never returns null. A new object adds itself to PlayerLoop.objects, so a later Find or Named
    /// returns that same object.
    /// </summary>
    static GameObject Find(string name) => Named(name) ?? new GameObject(name);

    // Each GameObject field names a scene object, each clip field gets a clip named after it, and
    // the one flag given is set.
    static void Attach<T>(string objectName, string flag = null) where T : MonoBehaviour, new()
    {
        // Field names must match scene object names exactly; a GameObject field such as "noiz"
        // binds to the object found or made under that name. Each clip is a fresh instance named
        // after its field, so a played clip prints as "sound FIELDNAME". A flag is set to true by
        // reflection and only matches a public field of that exact name.
        var script = Find(objectName).AddComponent<T>();
        foreach (var field in typeof(T).GetFields())
            if (field.FieldType == typeof(GameObject))
                field.SetValue(script, Find(field.Name));
            else if (field.FieldType == typeof(AudioClip) || field.FieldType == typeof(AnimationClip))
            {
                var clip = (UnityEngine.Object)Activator.CreateInstance(field.FieldType);
                clip.name = field.Name;
                field.SetValue(script, clip);
            }
            else if (field.Name == flag)
                field.SetValue(script, true);
    }
}
