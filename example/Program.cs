// The example: does Unity's part for the game on the engine stand-in. It holds the scenes' root
// scripts, runs the [RuntimeInitializeOnLoadMethod] methods, then frames at 30 a second, and reads
// commands from standard input (one a line; see README.md):
//   call PATH METHOD [ARG]   call a public method of a behaviour on the object at PATH (a button's click);
//                            PATH#N is the N-th child of the object at PATH (one of a row of like-named items)
//   type PATH TEXT           TEXT goes into the InputField of the object at PATH, as a player types it
//   draw X,Y X,Y ...         draw a stroke through screen points, one point a frame
//   wait SECONDS             let the game run
//   show                     print the active objects with their texts
//   pause | resume           the app goes to the background / comes back (OnApplicationPause)
//   quit
// When standard input ends, the example quits once the commands before it are done.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;

public static class Example
{
    /// <summary>The scenes' root objects, as the scenes hold them.</summary>
    public static void RegisterScenes()
    {
        Engine.RegisterScene("load", () => new GameObject("Load").AddComponent<Load>());
        Engine.RegisterScene("game", () =>
        {
            new GameObject("GameMain").AddComponent<GameMain>();
            new GameObject("NodePool").AddComponent<NodePool>();
            new GameObject("GameMasterView").AddComponent<GameMasterView>();
            new GameObject("AndroidCallUnityMethod").AddComponent<AndroidCallUnityMethod>();
        });
    }

    /// <summary>Starts the game: the scenes, then the start-up methods, which open scene "load".</summary>
    public static void Start()
    {
        RegisterScenes();
        Engine.RunInitializers(typeof(GameMain).Assembly);
    }

    /// <summary>Calls METHOD on the first behaviour of the object at PATH (PATH#N: its N-th child) that has it.</summary>
    public static object Call(string path, string method, string arg = null)
    {
        GameObject go = At(path);
        foreach (var b in go.GetComponents<MonoBehaviour>())
        {
            MethodInfo m = b.GetType().GetMethods().FirstOrDefault(x => x.Name == method && x.GetParameters().Length == (arg == null ? 0 : 1));
            if (m == null) continue;
            object[] args = arg == null ? null : new[] { Convert.ChangeType(arg, m.GetParameters()[0].ParameterType, CultureInfo.InvariantCulture) };
            return m.Invoke(b, args);
        }
        throw new ArgumentException($"no behaviour on {path} has {method}");
    }

    /// <summary>The object at PATH; PATH#N is its N-th child.</summary>
    static GameObject At(string path)
    {
        int hash = path.LastIndexOf('#');
        return hash < 0 ? GameObject.Find(path) : GameObject.Find(path.Substring(0, hash)).transform.GetChild(int.Parse(path.Substring(hash + 1))).gameObject;
    }

    /// <summary>Types TEXT into the InputField of the object at PATH (PATH#N: its N-th child), replacing what it held.</summary>
    public static void Type(string path, string text) => At(path).GetComponent<InputField>().text = text;

    /// <summary>Draws a stroke: pressed at the first point, moved through the rest, released.</summary>
    public static IEnumerable<bool> Draw(IList<Vector3> points)
    {
        for (int i = 0; i < points.Count; i++)
        {
            Input.Set(points[i], i == 0, i > 0, false);
            yield return true;
        }
        Input.Set(points[points.Count - 1], false, false, true);
        yield return true;
        Input.Set(points[points.Count - 1], false, false, false);
    }

    /// <summary>The active objects that carry a text or the game's behaviours, or that the game switched on.</summary>
    public static List<string> Show()
    {
        var lines = new List<string>();
        void Walk(Transform t, string path)
        {
            if (!t.gameObject.activeSelf) return;
            path = path == null ? t.name : path + "/" + t.name;
            var own = t.GetComponents<MonoBehaviour>().Where(b => b.GetType().Assembly == typeof(GameMain).Assembly).Select(b => b.GetType().Name).ToList();
            Text text = t.GetComponents<Text>().FirstOrDefault();
            if (own.Count > 0 || (text != null && text.text != "") || Engine.Toggled(t.gameObject))
                lines.Add(path + (own.Count > 0 ? " [" + string.Join(", ", own) + "]" : "") + (text != null && text.text != "" ? ": " + text.text : ""));
            foreach (Transform c in t) Walk(c, path);
        }
        foreach (var root in Engine.Roots()) Walk(root, null);
        return lines;
    }

    public static void Main()
    {
        Console.OutputEncoding = System.Text.Encoding.UTF8;
        var commands = new BlockingCollection<string>();
        new Thread(() =>
        {
            string line;
            while ((line = Console.ReadLine()) != null) commands.Add(line);
            commands.CompleteAdding();
        }) { IsBackground = true }.Start();

        Start();
        var clock = System.Diagnostics.Stopwatch.StartNew();
        long frames = 0;
        int waitFrames = 0;
        IEnumerator<bool> stroke = null;
        while (!Engine.Quit)
        {
            if (stroke != null && !stroke.MoveNext()) stroke = null;
            if (stroke == null && waitFrames == 0 && commands.TryTake(out string line))
            {
                string[] w = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
                try
                {
                    switch (w.Length == 0 ? "" : w[0])
                    {
                        case "": break;
                        case "call": Call(w[1], w[2], w.Length > 3 ? string.Join(" ", w.Skip(3)) : null); break;
                        case "type": Type(w[1], string.Join(" ", w.Skip(2))); break;
                        case "draw":
                            stroke = Draw(w.Skip(1).Select(p => p.Split(',')).Select(p => new Vector3(float.Parse(p[0], CultureInfo.InvariantCulture), float.Parse(p[1], CultureInfo.InvariantCulture))).ToList()).GetEnumerator();
                            break;
                        case "wait": waitFrames = (int)Math.Ceiling(float.Parse(w[1], CultureInfo.InvariantCulture) / Engine.FrameTime); break;
                        case "show": foreach (var l in Show()) Console.WriteLine(l); Console.WriteLine("--"); break;
                        case "pause": Engine.ApplicationPause(true); break;
                        case "resume": Engine.ApplicationPause(false); break;
                        case "quit": Application.Quit(); break;
                        default: Console.WriteLine("unknown command: " + w[0]); break;
                    }
                }
                catch (Exception e)
                {
                    Console.WriteLine("error: " + (e is TargetInvocationException t ? t.InnerException : e).Message);
                }
            }
            else if (stroke == null && waitFrames == 0 && commands.IsCompleted) break;
            if (waitFrames > 0) waitFrames--;
            Engine.Frame();
            frames++;
            int ahead = (int)(frames * Engine.FrameTime * 1000 - clock.ElapsedMilliseconds);
            if (ahead > 0) Thread.Sleep(ahead);
        }
    }
}
