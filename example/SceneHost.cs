// The scene host: does Unity's part for the battle scene. It builds the scene from the real
// components, wires their fields, runs frames and passes the commands read on standard input.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using Fungus;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds one scene and keeps it for its whole life: the constructor wires every component, then
/// each Run call handles one command line against that scene.
/// </summary>
public class SceneHost
{
    /// <summary>
    /// Keyed by the name given to Add, which is the name Find, Click and Show look up, so a command
    /// names an object exactly as the constructor named it.
    /// </summary>
    public Dictionary<string, GameObject> objects = new Dictionary<string, GameObject>();
    public Flowchart flowchart;
    /// <summary>
    /// Field initializers run before the constructor body, so the four assets exist before any Add;
    /// Wire hands these same instances to components, which is why tests can read mainCharacter
    /// after a component changes it.
    /// </summary>
    public SO_Skills_List skillsList = Load<SO_Skills_List>("SkillsList.json");
    public SO_Skills_List basicSkillsList = Load<SO_Skills_List>("BasicSkillsList.json");
    public SO_EnemyList enemyList = Load<SO_EnemyList>("EnemyList.json");
    public SO_Characters mainCharacter = Load<SO_Characters>("MainCharacter.json");
    /// <summary>
    /// Eight sprites named bg0 to bg7; Wire gives this one array to every Sprite[] field.
    /// </summary>
    Sprite[] bgSprites = Enumerable.Range(0, 8).Select(i => new Sprite { name = "bg" + i }).ToArray();
    /// <summary>
    /// Keyed "TypeName.fieldName"; filled by the first Add of a type and reused by every later Add
    /// of it, including a cached null.
    /// </summary>
    Dictionary<string, object> placeholders = new Dictionary<string, object>();
    // A component's own public fields, not MonoBehaviour's gameObject.
    const BindingFlags OwnFields = BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly;

    /// <summary>
    /// Reads until standard input ends; Run reports its own errors, so one bad line never stops the
    /// loop.
    /// </summary>
    public static void Main()
    {
        SceneHost host = new SceneHost();
        string line;
        while ((line = Console.ReadLine()) != null) host.Run(line);
    }

    public static T Load<T>(string file) where T : ScriptableObject, new()
    {
        T asset = new T();
        // The path is the data folder beside the program; a missing file makes File.ReadAllText
        // throw.
        JsonUtility.FromJsonOverwrite(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "data", file)), asset);
        return asset;
    }

    public SceneHost()
    {
        // Clears the player loop's components and clock first, so a second host, as a test builds,
        // does not keep running the first host's components.
        PlayerLoop.NewScene();
        // The Flowchart must come first: Wire returns the flowchart field, which is null until
        // this line has run, and a null it returns is cached for that field for good.
        flowchart = Add<Flowchart>("Flowchart");
        Add<UI_Manager>("UI_Manager");
        Add<BuffManager>("BuffManager");
        Add<TimerWatch>("TimerWatch");
        Add<Level_BG_Manager>("Level_BG_Manager");
        // Must precede any component with a SkillUpUI_Manager field, since Wire reads it from
        // objects and the lookup throws if it is not there yet.
        Add<SkillUpUI_Manager>("SkillUpUI_Manager");
        Add<LeanTester>("LeanTester");
        Add<LongPressController>("PlayerSEButton");
        // The object is still inactive here, so this flag is in place before the component's first
        // OnEnable.
        Add<LongPressController>("EnemySEButton").isEnemysBtn = true;
        Add<LongPressController>("SkillButton");
        for (int i = 1; i <= 4; i++) Add<LongPressController>("Option" + i).updateBtnNumber = i;

        // The level-up panel, the test timeout, the timer panel and the help panel start hidden.
        foreach (GameObject go in objects.Values)
        {
            // Activation sends OnEnable, so each shown component's OnEnable runs here with its
            // fields already wired. The two placeholder keys below exist only while TimerWatch and
            // LongPressController keep fields named panel and longPressUI.
            go.SetActive(go.name != "SkillUpUI_Manager" && go.name != "LeanTester");
        }
        ((GameObject)placeholders["TimerWatch.panel"]).SetActive(false);
        ((GameObject)placeholders["LongPressController.longPressUI"]).SetActive(false);
    }

    /// <summary>
    /// An inactive object holding one T, its fields wired as the scene wires them. Components of one
    /// type share their placeholders, so the long-press buttons share one help panel.
    /// </summary>
    T Add<T>(string name) where T : MonoBehaviour, new()
    {
        GameObject go = new GameObject(name);
        // Inactive before AddComponent, so no OnEnable runs before the fields below are set.
        go.SetActive(false);
        T component = go.AddComponent<T>();
        objects[name] = go;
        // Only the type's own public instance fields; inherited and non-public fields keep what
        // the component's constructor gave them.
        foreach (FieldInfo field in typeof(T).GetFields(OwnFields))
        {
            string key = typeof(T).Name + "." + field.Name;
            // Because of this check, components of one type share one object per field: the seven
            // LongPressController buttons share one help panel, title and detail.
            if (!placeholders.ContainsKey(key)) placeholders[key] = Wire(field);
            // A null from Wire leaves the field's own initial value in place.
            if (placeholders[key] != null) field.SetValue(component, placeholders[key]);
        }
        return component;
    }

    /// <summary>
    /// Type checks come before name checks and the first match wins, so a field typed SO_EnemyList
    /// gets enemyList whatever its name, while a SO_Skills_List field gets skillsList or
    /// basicSkillsList only by its name; mainCharacter and playerNow both get the one main
    /// character asset.
    /// </summary>
    object Wire(FieldInfo field)
    {
        Type type = field.FieldType;
        if (type == typeof(Text)) return new Text();
        if (type == typeof(Image)) return new Image();
        if (type == typeof(GameObject)) return new GameObject(field.Name);
        if (type == typeof(Sprite)) return new Sprite { name = field.Name };
        if (type == typeof(Sprite[])) return bgSprites;
        if (type == typeof(Flowchart)) return flowchart;
        if (type == typeof(SO_EnemyList)) return enemyList;
        if (type == typeof(SkillUpUI_Manager)) return objects["SkillUpUI_Manager"].components[0];
        if (field.Name == "skillsList") return skillsList;
        if (field.Name == "basicSkillsList") return basicSkillsList;
        if (field.Name == "mainCharacter" || field.Name == "playerNow") return mainCharacter;
        return null;
    }

    /// <summary>
    /// Runs one command line; what it does not know, it says in one line and goes on.
    /// </summary>
    public void Run(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        // A missing word or a bad number throws inside this try, so it is printed with its line
        // instead of ending the loop.
        try
        {
            switch (words[0])
            {
                case "set":
                    Set(words[1], words[2]);
                    break;
                case "mission":
                    // Only writes the index; components see it when they next read it, which is
                    // why tests close and reopen an object after this.
                    enemyList.presentMisson = int.Parse(words[1]);
                    break;
                case "frame":
                    // "frame" runs one frame, "frame 3" three; zero or a negative count runs none.
                    for (int i = words.Length > 1 ? int.Parse(words[1]) : 1; i > 0; i--) PlayerLoop.RunFrame();
                    break;
                case "open":
                case "close":
                    // Opening sends OnEnable; closing sends nothing.
                    Find(words[1]).SetActive(words[0] == "open");
                    break;
                case "click":
                    Click(words[1], words[2], words.Length > 3 ? words[3] : null);
                    break;
                case "show":
                    Show(words.Length > 1 ? new[] { Find(words[1]) } : objects.Values.ToArray());
                    break;
                default:
                    Console.WriteLine("unknown command: " + words[0]);
                    break;
            }
        }
        catch (Exception e)
        {
            Console.WriteLine(line + ": " + e.Message);
        }
    }

    void Set(string name, string value)
    {
        // Order matters: "2" becomes an int, "7.5" a float, "true" a bool, anything else a string,
        // so "1" is never a bool. The invariant culture keeps "7.5" a float on every locale.
        if (int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out int i)) flowchart.SetIntegerVariable(name, i);
        else if (float.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out float f)) flowchart.SetFloatVariable(name, f);
        else if (bool.TryParse(value, out bool b)) flowchart.SetBooleanVariable(name, b);
        else flowchart.SetStringVariable(name, value);
    }

    GameObject Find(string name)
    {
        if (objects.TryGetValue(name, out GameObject go)) return go;
        throw new ArgumentException("unknown object " + name);
    }

    /// <summary>
    /// Calls a public method of the object's component, or a static one of the class of that name,
    /// as a button or event trigger does.
    /// </summary>
    void Click(string name, string methodName, string arg)
    {
        // A named object targets its first component; otherwise the name is taken as a class in
        // the assembly of LeanTest and called statically with a null target, as "click LeanTest
        // expect true" does.
        object target = objects.TryGetValue(name, out GameObject go) ? go.components[0] : null;
        Type type = target != null ? target.GetType() : typeof(LeanTest).Assembly.GetType(name) ?? throw new ArgumentException("unknown object " + name);
        MethodInfo method = type.GetMethod(methodName) ?? throw new ArgumentException("unknown method " + methodName);
        // Only the first parameter takes the argument, converted with ChangeType; the others get
        // their defaults. For "click LeanTest expect true" the first parameter is true and the
        // second stays "".
        object[] args = method.GetParameters().Select((p, i) => i == 0 && arg != null
            ? Convert.ChangeType(arg, p.ParameterType, CultureInfo.InvariantCulture) : p.DefaultValue).ToArray();
        // DoNotWrapExceptions lets Run print the method's own exception message rather than a
        // TargetInvocationException's.
        object result = method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
        if (method.ReturnType != typeof(void)) Console.WriteLine(result);
    }

    /// <summary>
    /// Prints only Text, Image and GameObject fields; the four summary lines after the loop print
    /// once per call, not once per object.
    /// </summary>
    void Show(GameObject[] shown)
    {
        foreach (GameObject go in shown)
        {
            Console.WriteLine(go.name + (go.activeSelf ? "" : " (inactive)"));
            foreach (FieldInfo field in go.components[0].GetType().GetFields(OwnFields))
            {
                object value = field.GetValue(go.components[0]);
                if (value is Text text) Console.WriteLine($"  {field.Name}: {text.text} #{ColorUtility.ToHtmlStringRGB(text.color)}");
                if (value is Image image) Console.WriteLine($"  {field.Name}: {image.sprite?.name}");
                if (value is GameObject child) Console.WriteLine($"  {field.Name}: {(child.activeSelf ? "active" : "inactive")}");
            }
        }
        Console.WriteLine("timeScale: " + Time.timeScale);
        Console.WriteLine("SayWords: " + flowchart.GetStringVariable("SayWords"));
        Console.WriteLine("IsUpdated: " + flowchart.GetBooleanVariable("IsUpdated"));
        Console.WriteLine("mainCharacter: " + string.Join(", ", typeof(SO_Characters).GetFields().Select(f => f.Name + " " + f.GetValue(mainCharacter))));
    }
}
