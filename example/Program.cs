using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

// Does the host's part: loads the first scene and runs frames of the engine on typed commands.
public class Host
{
    readonly TextWriter output;
    public bool running = true;

    public Host(TextWriter output)
    {
        this.output = output;
        Scenes.Register();
        Application.quitting += () => running = false;
    }

    public static void Main()
    {
        var host = new Host(Console.Out);
        host.Execute("load IntroScreen");
        for (string line; host.running && (line = Console.ReadLine()) != null;)
        {
            host.Execute(line);
        }
    }

    public void Execute(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        try
        {
            switch (words.FirstOrDefault())
            {
                case null:
                    break;
                case "load":
                    SceneManager.LoadScene(words[1]);
                    Engine.Frame();
                    Engine.Frame();
                    break;
                case "click":
                    Find<Button>(words[1]).onClick.Invoke();
                    Frame();
                    break;
                case "press":
                    Input.SetKey(Key(words[1]), true);
                    Frame();
                    Input.SetKey(Key(words[1]), false);
                    Frame();
                    break;
                case "hold":
                case "release":
                    Input.SetKey(Key(words[1]), words[0] == "hold");
                    break;
                case "axes":
                    Input.SetAxis("Horizontal", Number(words[1]));
                    Input.SetAxis("Vertical", Number(words[2]));
                    break;
                case "mouse":
                    Input.mousePosition = new Vector3(Number(words[1]), Number(words[2]), 0);
                    break;
                case "scroll":
                    Input.mouseScrollDelta = new Vector2(0, Number(words[1]));
                    Frame();
                    break;
                case "select":
                    Find<TMP_Dropdown>(words[1]).value = (int)Number(words[2]);
                    break;
                case "wait":
                    for (int frame = (int)MathF.Round(Number(words[1]) / 0.02f); frame > 0 && running; frame--)
                    {
                        Frame();
                    }
                    break;
                case "show":
                    Show();
                    break;
                default:
                    output.WriteLine("error: unknown command " + words[0]);
                    break;
            }
        }
        catch (Exception exception) when (exception is ArgumentException || exception is FormatException || exception is IndexOutOfRangeException)
        {
            output.WriteLine("error: " + exception.Message);
        }
    }

    // A scene loads at the end of a frame; its first frame runs before it is seen.
    static void Frame()
    {
        string scene = SceneManager.GetActiveScene().name;
        Engine.Frame();
        if (SceneManager.GetActiveScene().name != scene)
        {
            Engine.Frame();
        }
    }

    static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

    // The turn about z, in degrees.
    public static float Turn(Transform transform) => MathF.Atan2(transform.right.y, transform.right.x) * 180 / MathF.PI;

    static KeyCode Key(string word) => Enum.Parse<KeyCode>(word, true);

    static T Find<T>(string name) where T : Component
    {
        return Object.FindObjectsOfType<T>().FirstOrDefault(component => component.gameObject.name == name)
            ?? throw new ArgumentException("no " + typeof(T).Name + " named " + name);
    }

    // Each active object: name, tag, position, turn, the public fields of its scripts, and what
    // its other components hold.
    void Show()
    {
        output.WriteLine("scene " + SceneManager.GetActiveScene().name);
        foreach (Transform transform in Object.FindObjectsOfType<Transform>())
        {
            var line = new StringBuilder($"{transform.gameObject.name} [{transform.gameObject.tag}] {transform.position}");
            float turn = MathF.Round(Turn(transform));
            line.Append(turn != 0 ? $" turned {turn}" : "");
            foreach (Component component in transform.gameObject.GetComponents<Component>())
            {
                line.Append(component switch
                {
                    TextMeshProUGUI text => $" text \"{text.text}\"",
                    TMP_Dropdown dropdown => $" value {dropdown.value}",
                    Image image => $" fill {Format(image.fillAmount)}",
                    SpriteRenderer sprite => $" order {sprite.sortingOrder}",
                    AudioSource audio => audio.played.Count > 0 ? $" played {Format(audio.played)}" : "",
                    Animator animator => string.Concat(new[] { "isWalking", "isAttacking", "isDead" }.Where(animator.GetBool).Select(flag => " " + flag)),
                    MonoBehaviour script => $" {script.GetType().Name}:" + string.Concat(script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public)
                        .Where(field => field.DeclaringType.Assembly != typeof(Object).Assembly).Select(field => $" {field.Name}={Format(field.GetValue(script))}")),
                    _ => "",
                });
            }
            output.WriteLine(line);
        }
    }

    static string Format(object value) => value switch
    {
        null => "-",
        Component component => component.gameObject.name,
        Object reference => reference.name,
        string text => "\"" + text + "\"",
        LayerMask mask => mask.value.ToString(),
        IEnumerable items => "[" + string.Join(", ", items.Cast<object>().Select(Format)) + "]",
        float number => number.ToString("0.##", CultureInfo.InvariantCulture),
        _ => value.ToString(),
    };
}
