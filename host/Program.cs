// The start: does the engine's part of a player for the scripts. It builds the scene named on the command line
// (Scenes.cs), runs frames in real time and passes the user's actions, read from standard input one a line:
//   tap Component[i].Method [arg] | tap Component[i].buttonField | type Component[i].inputField text
//   wait seconds | screen | pause | resume | load scene | quit
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Debug = UnityEngine.Debug;
using Object = UnityEngine.Object;

static class Program
{
    const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
    static readonly ConcurrentQueue<string> input = new ConcurrentQueue<string>();
    static volatile bool inputEnded;
    static bool paused;

    static void Main(string[] args)
    {
        SceneManager.SceneBuilder = Scenes.Build;
        new Thread(() =>
        {
            string line;
            while ((line = Console.In.ReadLine()) != null) input.Enqueue(line);
            inputEnded = true;
        }) { IsBackground = true }.Start();

        SceneManager.LoadScene(args.Length > 0 ? args[0] : "Splash");
        Stopwatch clock = Stopwatch.StartNew();
        double waitUntil = 0;
        while (!Application.quitRequested)
        {
            double frameStart = clock.Elapsed.TotalSeconds;
            if (!paused) Guard(PlayerLoop.Frame);
            string line;
            if (clock.Elapsed.TotalSeconds >= waitUntil)
            {
                // One action a frame, so the next one sees what the last one did.
                if (input.TryDequeue(out line))
                {
                    line = line.Trim();
                    if (line == "quit") break;
                    if (line.StartsWith("wait ")) Guard(() => waitUntil = clock.Elapsed.TotalSeconds + Num(line.Substring(5)));
                    else if (line.Length > 0 && !line.StartsWith("#")) Guard(() => Act(line));
                }
                else if (inputEnded) break;
            }
            int rest = 20 - (int)((clock.Elapsed.TotalSeconds - frameStart) * 1000);
            if (rest > 0) Thread.Sleep(rest);
        }
        // Closing the app: Unity sends OnApplicationQuit, so the scripts log out.
        if (!Application.quitRequested) Guard(Application.Quit);
        Guard(PlayerLoop.Frame);
        Console.Out.Flush();
    }

    static void Guard(Action a)
    {
        try { a(); }
        catch (ActionError e) { Debug.LogError(e.Message); }
        catch (Exception e)
        {
            if (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
            Debug.LogException(e);
        }
    }

    static double Num(string s)
    {
        double d;
        if (!double.TryParse(s.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out d)) throw new ActionError("not a number: " + s);
        return d;
    }

    static object Arg(string arg, System.Type type)
    {
        try { return Convert.ChangeType(arg, type, CultureInfo.InvariantCulture); }
        catch (Exception e) when (e is FormatException || e is InvalidCastException || e is OverflowException)
        {
            throw new ActionError("cannot pass '" + arg + "' as " + type.Name);
        }
    }

    static void Act(string line)
    {
        string[] w = line.Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
        switch (w[0])
        {
            case "screen": Screen(); return;
            case "pause": Pause(true); return;
            case "resume": Pause(false); return;
            case "load": if (w.Length > 1) { SceneManager.LoadScene(w[1]); return; } break; // a scene no code loads, as the editor opens it
            case "tap": if (w.Length > 1) { Tap(w[1], w.Length > 2 ? w[2] : null); return; } break;
            case "type": if (w.Length > 1) { Type(w[1], w.Length > 2 ? w[2] : ""); return; } break;
        }
        throw new ActionError("unknown action: " + line);
    }

    // As a phone does when the app goes to the background and back: no frames meanwhile.
    static void Pause(bool pause)
    {
        paused = pause;
        Application.RaisePause(pause);
    }

    static void Screen()
    {
        Console.WriteLine("scene: " + SceneManager.GetActiveScene().name);
        // Blank texts show nothing on a phone's screen either.
        foreach (Text t in Object.FindObjectsOfType<Text>().Where(t => t.gameObject.activeInHierarchy && t.text.Length > 0))
            Console.WriteLine("text: " + t.gameObject.name + ": " + t.text.Replace("\n", "\\n"));
        foreach (InputField f in Object.FindObjectsOfType<InputField>().Where(f => f.gameObject.activeInHierarchy))
            Console.WriteLine("input: " + f.gameObject.name + ": " + f.text);
    }

    // "Component[i].member": the i-th active component of that type in the scene (i may be left out when there is one).
    static Component Find(string target, out string member)
    {
        int dot = target.IndexOf('.');
        if (dot < 0) throw new ActionError("expected Component.member: " + target);
        member = target.Substring(dot + 1);
        string typeName = target.Substring(0, dot);
        int index = -1;
        int br = typeName.IndexOf('[');
        if (br >= 0)
        {
            index = (int)Num(typeName.Substring(br + 1).TrimEnd(']'));
            typeName = typeName.Substring(0, br);
        }
        System.Type type = new[] { typeof(GamePlay).Assembly, typeof(Text).Assembly }
            .SelectMany(a => a.GetTypes())
            .FirstOrDefault(t => t.Name == typeName && typeof(Component).IsAssignableFrom(t));
        if (type == null) throw new ActionError("no component type " + typeName);
        Component[] found = Object.FindObjectsOfType(type).Cast<Component>().Where(c => c.gameObject.activeInHierarchy).ToArray();
        if (found.Length == 0) throw new ActionError("no active " + typeName + " in the scene");
        if (index < 0 && found.Length > 1)
            throw new ActionError(found.Length + " active " + typeName + " in the scene; pick one with " + typeName + "[i]");
        if (index < 0) index = 0;
        if (index >= found.Length) throw new ActionError("only " + found.Length + " active " + typeName);
        return found[index];
    }

    static void Tap(string target, string arg)
    {
        string member;
        Component c = Find(target, out member);
        int given = arg == null ? 0 : 1;
        MethodInfo m = c.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance).FirstOrDefault(x => x.Name == member
            && x.GetParameters().Count(p => !p.IsOptional) <= given && given <= x.GetParameters().Length);
        if (m != null)
        {
            // Parameters left out take their defaults.
            object[] args = m.GetParameters().Select((p, i) => i < given
                ? Arg(arg, p.ParameterType) : p.DefaultValue).ToArray();
            m.Invoke(c, args);
            return;
        }
        // A button the code wires itself (a field holding a Button, or a GameObject with one): click it.
        FieldInfo f = c.GetType().GetField(member, Any);
        object v = f == null ? null : f.GetValue(c);
        GameObject go = v as GameObject ?? (v as Component)?.gameObject;
        Button b = v as Button ?? go?.GetComponent<Button>();
        Toggle t = v as Toggle ?? go?.GetComponent<Toggle>();
        if (b != null) b.Press();
        else if (t != null) t.Press();
        else throw new ActionError("no public method " + member + (arg == null ? "()" : "(arg)") + " nor button field on " + c.GetType().Name);
    }

    static void Type(string target, string text)
    {
        string member;
        Component c = Find(target, out member);
        FieldInfo f = c.GetType().GetField(member, Any);
        InputField field = f?.GetValue(c) as InputField;
        if (field == null) throw new ActionError("no InputField " + member + " on " + c.GetType().Name);
        field.text = text; // raises onValueChanged, as Unity's does
        field.onEndEdit.Invoke(text);
    }
}

// A typed action that names nothing in the scene: reported as an error, not as the game's exception.
class ActionError : Exception
{
    public ActionError(string message) : base(message) { }
}
