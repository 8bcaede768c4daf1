// The Player: a console host that plays the Unity engine's part for the first scene. It creates the `Launcher`
// GameObject as the scene would, runs frames (EngineLoop), and reads typed commands on stdin:
//   tree [all|PATH]    active objects under the UI root (all: every root; PATH: that object) with their texts and a
//                      slider's/scrollbar's value; active siblings of one name show as Name#1, Name#2… (in sibling order)
//   click PATH [X Y]   pointer down/up/click on the object whose path ends with PATH (e.g. LoginPanel/m_Btn_Login),
//                      with X Y: the pointer at that point of the object's rect (from its pivot, in its units);
//                      a world object (no RectTransform): the mouse pressed for a frame at its point on the main camera, then let go
//   press PATH SECS    holds the pointer down on that object for SECS seconds of frames, then lets go (a long press)
//   input PATH TEXT    sets the text of the input field there, then calls its onEndEdit and onSubmit (a slider: its value)
//   scroll PATH VALUE  sets the normalized position (0..1) of the scroll view there: vertical 1 top, 0 bottom; horizontal 0 left
//   frames N           runs N frames
//   key KEY...         presses the keys (KeyCode names, e.g. key LeftControl P) together for one frame
//   tap X Y            the left mouse button down for a frame, then up, at that screen point (a click on the scene, not a UI object)
//   drag X Y DX DY [N] the left mouse button down at screen point X Y, held while the mouse moves by DX DY over N frames
//                      (default 10) and stays there N more frames, then up (the scene's drag: the joystick)
//   drag PATH DX DY [N] the pointer pressed on that UI object, dragged by DX DY over N frames (default 10), let go (its drag handlers)
//   A PATH's name may carry #K: the K-th active sibling of that name (as tree prints it); without it the last one opened wins
//   quit               Application.Quit(): asks the wantsToQuit handlers, ends when they agree
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Text;
using System.Threading;
using UnityEngine;
using UnityEngine.EventSystems;

public static class Program
{
    const int FramesBetweenCommands = 5;
    const int FramesPerReport = 30;
    static bool s_Paced = true;

    public static int Main(string[] args)
    {
        Console.OutputEncoding = Encoding.UTF8;
        foreach (var a in args) if (a == "--fast") s_Paced = false;

        Type launcher = Type.GetType("Launcher, Assembly-CSharp");
        if (launcher == null) { Console.WriteLine("Player: no Launcher class in Assembly-CSharp"); return 1; }
        new GameObject("Launcher").AddComponent(launcher);
        Console.WriteLine("Player: Launcher created; commands: tree [all|PATH], click PATH [X Y], press PATH SECONDS, input PATH TEXT, scroll PATH VALUE, frames N, key KEY..., tap X Y, drag X Y DX DY [FRAMES], quit");
        Run(FramesBetweenCommands);

        string line;
        while (!EngineLoop.HasQuit && (line = Console.ReadLine()) != null)
        {
            line = line.Trim();
            if (line.Length == 0 || line.StartsWith("#")) continue;
            try { Command(line); }
            catch (Exception e) { Console.WriteLine("error: " + e.Message); }
            if (!EngineLoop.HasQuit) Run(FramesBetweenCommands);
        }
        if (!EngineLoop.HasQuit) { Run(FramesBetweenCommands); Console.WriteLine("Player: input ended at frame " + Time.frameCount); }
        else Console.WriteLine("Player: quit at frame " + Time.frameCount);
        return 0;
    }

    static void Command(string line)
    {
        string[] parts = line.Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
        string cmd = parts[0].ToLowerInvariant();
        switch (cmd)
        {
            case "tree": Tree(parts.Length > 1 ? line.Substring(line.IndexOf(' ') + 1).Trim() : null); break;
            case "click": if (parts.Length < 2) Console.WriteLine("usage: click PATH [X Y]"); else Click(parts[1], parts.Length > 2 ? parts[2] : null); break;
            case "press": if (parts.Length < 2) Console.WriteLine("usage: press PATH SECONDS"); else Press(parts[1], parts.Length > 2 && float.TryParse(parts[2], out float secs) ? secs : 1f); break;
            case "input": if (parts.Length < 2) Console.WriteLine("usage: input PATH TEXT"); else Input(parts[1], parts.Length > 2 ? parts[2] : ""); break;
            case "scroll": if (parts.Length < 3) Console.WriteLine("usage: scroll PATH VALUE"); else Scroll(parts[1], parts[2]); break;
            case "frames": Run(parts.Length > 1 && int.TryParse(parts[1], out int n) ? n : 1); break;
            case "key": Key(line.Substring(3).Split(' ', StringSplitOptions.RemoveEmptyEntries)); break;
            case "tap": if (parts.Length < 3) Console.WriteLine("usage: tap X Y"); else Tap(parts[1], parts[2]); break;
            case "drag": Drag(line.Substring(4).Split(' ', StringSplitOptions.RemoveEmptyEntries)); break;
            case "quit": case "exit":
                Application.Quit();
                Run(1);
                if (!EngineLoop.HasQuit) Console.WriteLine("Player: quit was refused (a wantsToQuit handler said no)");
                break;
            default: Console.WriteLine("unknown command: " + cmd); break;
        }
    }

    static void Key(string[] names)
    {
        foreach (var name in names) UnityEngine.Input.PressedKeys.Add(Enum.Parse<KeyCode>(name, true));
        Run(1);
        UnityEngine.Input.PressedKeys.Clear();
    }

    // A tap on the screen at X Y (screen pixels from the lower left): a click on the scene, not on a UI object.
    static void Tap(string x, string y)
    {
        var inv = System.Globalization.CultureInfo.InvariantCulture;
        MouseClick(new Vector3(float.Parse(x, inv), float.Parse(y, inv), 0f));
    }

    // A drag on the screen: the mouse down at X Y, held while it moves by DX DY over N frames and for N frames more, then up.
    static void Drag(string[] a)
    {
        var inv = System.Globalization.CultureInfo.InvariantCulture;
        if (a.Length >= 3 && !float.TryParse(a[0], System.Globalization.NumberStyles.Float, inv, out _))
        {
            DragObject(a[0], new Vector2(float.Parse(a[1], inv), float.Parse(a[2], inv)), a.Length > 3 ? Math.Max(1, int.Parse(a[3])) : 10);
            return;
        }
        if (a.Length < 4) { Console.WriteLine("usage: drag X Y DX DY [FRAMES] or drag PATH DX DY [FRAMES]"); return; }
        var from = new Vector3(float.Parse(a[0], inv), float.Parse(a[1], inv), 0f);
        var by = new Vector3(float.Parse(a[2], inv), float.Parse(a[3], inv), 0f);
        int n = a.Length > 4 ? Math.Max(1, int.Parse(a[4])) : 10;
        UnityEngine.Input.mousePosition = from;
        MouseButton(UnityEngine.Input.PressedKeys);
        UnityEngine.Input.HeldKeys.Add(KeyCode.Mouse0);
        for (int i = 1; i <= 2 * n && !EngineLoop.HasQuit; i++)
        {
            UnityEngine.Input.mousePosition = from + by * Math.Min(1f, i / (float)n);
            Run(1);
        }
        UnityEngine.Input.HeldKeys.Clear();
        MouseButton(UnityEngine.Input.ReleasedKeys);
    }

    // A drag of a UI object: pointer down, begin drag, a drag by DX/N DY/N each frame, end drag, pointer up.
    static void DragObject(string path, Vector2 by, int n)
    {
        var target = Find(path);
        if (target == null) return;
        var ped = new PointerEventData(EventSystem.current) { button = PointerEventData.InputButton.Left, dragging = true };
        ped.pointerPressRaycast = ped.pointerCurrentRaycast = new RaycastResult { gameObject = target };
        GameObject dragged = ExecuteEvents.GetEventHandler<IDragHandler>(target);
        if (dragged == null) { Console.WriteLine("nothing at " + path + " handles a drag"); return; }
        GameObject pressed = ExecuteEvents.ExecuteHierarchy(target, ped, ExecuteEvents.pointerDownHandler);
        ExecuteEvents.Execute(dragged, ped, ExecuteEvents.beginDragHandler);
        for (int i = 0; i < n && !EngineLoop.HasQuit; i++)
        {
            ped.delta = by / n;
            ped.position += ped.delta;
            ExecuteEvents.Execute(dragged, ped, ExecuteEvents.dragHandler);
            Run(1);
        }
        if (pressed != null) ExecuteEvents.Execute(pressed, ped, ExecuteEvents.pointerUpHandler);
        ExecuteEvents.Execute(dragged, ped, ExecuteEvents.endDragHandler);
    }

    static readonly Stopwatch s_Clock = Stopwatch.StartNew();
    static double s_NextFrameAt;

    // Runs n frames at the game's frame rate (so network replies have real time to arrive).
    static void Run(int n)
    {
        for (int i = 0; i < n && !EngineLoop.HasQuit; i++)
        {
            if (s_Paced)
            {
                double now = s_Clock.Elapsed.TotalSeconds;
                if (s_NextFrameAt > now) Thread.Sleep(TimeSpan.FromSeconds(s_NextFrameAt - now));
                s_NextFrameAt = Math.Max(now, s_NextFrameAt) + EngineLoop.FrameTime;
            }
            EngineLoop.RunFrame();
            if (Time.frameCount % FramesPerReport == 0) Console.WriteLine($"-- frame {Time.frameCount} ({Time.time:F1}s)");
        }
    }

    // ---------------- finding objects ----------------
    static string PathOf(Transform t) => t.parent == null ? t.name : PathOf(t.parent) + "/" + t.name;

    // The name with #K when active siblings (or roots) share it: K counts them from 1 in sibling order.
    static string IndexedName(Transform t)
    {
        var siblings = new List<Transform>();
        if (t.parent != null) for (int i = 0; i < t.parent.childCount; i++) siblings.Add(t.parent.GetChild(i));
        else foreach (var root in EngineLoop.GetRootGameObjects()) siblings.Add(root.transform);
        int k = 0, count = 0;
        foreach (var s in siblings)
            if (s.name == t.name && s.gameObject.activeInHierarchy) { count++; if (s == t) k = count; }
        return count > 1 ? t.name + "#" + k : t.name;
    }

    // Whether the path ends with the given segments, a segment with #K naming that sibling only.
    static bool EndsWith(Transform t, string[] segments)
    {
        for (int i = segments.Length - 1; i >= 0; i--, t = t.parent)
        {
            if (t == null || (segments[i] != t.name && segments[i] != IndexedName(t))) return false;
        }
        return true;
    }

    static void Walk(Transform t, List<Transform> all)
    {
        if (!t.gameObject.activeInHierarchy) return;
        all.Add(t);
        for (int i = 0; i < t.childCount; i++) Walk(t.GetChild(i), all);
    }

    // The active object whose path ends with the given path (on a '/' boundary); the last one opened wins.
    static GameObject Find(string suffix)
    {
        suffix = suffix.Trim('/');
        var all = new List<Transform>();
        foreach (var root in EngineLoop.GetRootGameObjects()) Walk(root.transform, all);
        GameObject found = null; int count = 0;
        string[] segments = suffix.Split('/');
        foreach (var t in all)
        {
            if (EndsWith(t, segments)) { found = t.gameObject; count++; }
        }
        if (found == null) Console.WriteLine("not found: " + suffix);
        else if (count > 1) Console.WriteLine($"({count} objects match {suffix}; using {PathOf(found.transform)})");
        return found;
    }

    // ---------------- tree ----------------
    // tree: the UI root (the root object named UIRoot) when there is one; tree all: every root; tree PATH: that object
    static void Tree(string path)
    {
        if (path != null && path != "all")
        {
            var go = Find(path);
            if (go != null) Print(go.transform, 0);
            return;
        }
        var roots = EngineLoop.GetRootGameObjects();
        if (path == null)
            foreach (var root in roots)
                if (root.name == UIRootName && root.activeInHierarchy) { Print(root.transform, 0); return; }
        foreach (var root in roots)
            if (root.activeInHierarchy) Print(root.transform, 0);
    }
    const string UIRootName = "UIRoot";

    static void Print(Transform t, int depth)
    {
        var sb = new StringBuilder();
        sb.Append(' ', depth * 2).Append(IndexedName(t));
        var kinds = new List<string>();
        foreach (var c in t.GetComponents<Component>())
        {
            if (c == null || c is Transform) continue;
            Type ct = c.GetType();
            if (HasMember(ct, "onClick") || HasMember(ct, "onValueChanged") || HasMember(ct, "onEndEdit")) kinds.Add(ct.Name);
            var tp = ct.GetProperty("text", BindingFlags.Public | BindingFlags.Instance, null, typeof(string), Type.EmptyTypes, null);
            if (tp != null)
            {
                string text = null;
                try { text = tp.GetValue(c) as string; } catch { }
                if (!string.IsNullOrEmpty(text)) sb.Append(" \"").Append(text.Replace("\n", "\\n")).Append('"');
            }
        }
        if (kinds.Count > 0) sb.Append(" [").Append(string.Join(",", kinds)).Append(']');
        var slider = t.GetComponent<UnityEngine.UI.Slider>();
        if (slider != null) sb.Append(" (").Append(slider.value).Append('/').Append(slider.maxValue).Append(')');
        var bar = t.GetComponent<UnityEngine.UI.Scrollbar>();
        if (bar != null) sb.Append(" (").Append(bar.value.ToString("0.##")).Append(')');
        Console.WriteLine(sb.ToString());
        for (int i = 0; i < t.childCount; i++)
            if (t.GetChild(i).gameObject.activeInHierarchy) Print(t.GetChild(i), depth + 1);
    }

    static bool HasMember(Type t, string name) => t.GetMember(name, BindingFlags.Public | BindingFlags.Instance).Length > 0;

    // ---------------- click ----------------
    static void Click(string path, string at)
    {
        var target = Find(path);
        if (target == null) return;
        if (!(target.transform is RectTransform) && Camera.main != null) { MouseClick(Camera.main.WorldToScreenPoint(target.transform.position)); return; }
        Vector2 position = Vector2.zero;
        if (at != null)
        {
            // the point of the object's rect, on the screen as its canvas's camera sees it
            string[] xy = at.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            var local = new Vector3(float.Parse(xy[0], System.Globalization.CultureInfo.InvariantCulture), float.Parse(xy[1], System.Globalization.CultureInfo.InvariantCulture), 0f);
            Canvas canvas = target.GetComponentInParent<Canvas>()?.rootCanvas;
            Camera cam = canvas != null && canvas.renderMode != RenderMode.ScreenSpaceOverlay ? canvas.worldCamera : null;
            position = RectTransformUtility.WorldToScreenPoint(cam, target.transform.TransformPoint(local));
        }
        var es = EventSystem.current;
        var ped = new PointerEventData(es)
        {
            button = PointerEventData.InputButton.Left,
            eligibleForClick = true,
            clickCount = 1,
            clickTime = Time.unscaledTime,
            useDragThreshold = true,
            position = position,
        };
        ped.pointerPressRaycast = ped.pointerCurrentRaycast = new RaycastResult { gameObject = target };
        ped.pointerEnter = target;
        ExecuteEvents.ExecuteHierarchy(target, ped, ExecuteEvents.pointerEnterHandler);

        GameObject pressed = ExecuteEvents.ExecuteHierarchy(target, ped, ExecuteEvents.pointerDownHandler);
        GameObject clickHandler = ExecuteEvents.GetEventHandler<IPointerClickHandler>(target);
        if (pressed == null) pressed = clickHandler;
        ped.pointerPress = pressed;
        ped.rawPointerPress = target;
        ped.pointerClick = clickHandler;

        if (pressed != null) ExecuteEvents.Execute(pressed, ped, ExecuteEvents.pointerUpHandler);
        bool clicked = false;
        if (pressed != null && pressed == clickHandler && ped.eligibleForClick)
            clicked = ExecuteEvents.Execute(pressed, ped, ExecuteEvents.pointerClickHandler);
        ped.pointerPress = null; ped.rawPointerPress = null;
        ExecuteEvents.ExecuteHierarchy(target, ped, ExecuteEvents.pointerExitHandler);
        if (pressed == null && !clicked) Console.WriteLine("nothing at " + path + " handles a pointer");
    }

    // The mouse pressed at a screen point for a frame, let go in the next: the game's own update finds what is under it.
    static void MouseClick(Vector3 screen)
    {
        UnityEngine.Input.mousePosition = new Vector3(screen.x, screen.y, 0f);
        MouseButton(UnityEngine.Input.PressedKeys);
        MouseButton(UnityEngine.Input.ReleasedKeys);
    }

    // The left mouse button in the given key set (pressed, or released) for one frame.
    static void MouseButton(HashSet<KeyCode> keys)
    {
        keys.Add(KeyCode.Mouse0);
        Run(1);
        keys.Clear();
    }

    // A long press: pointer down, frames for the given seconds, pointer up, no click.
    static void Press(string path, float seconds)
    {
        var target = Find(path);
        if (target == null) return;
        var ped = new PointerEventData(EventSystem.current) { button = PointerEventData.InputButton.Left };
        ped.pointerPressRaycast = ped.pointerCurrentRaycast = new RaycastResult { gameObject = target };
        GameObject pressed = ExecuteEvents.ExecuteHierarchy(target, ped, ExecuteEvents.pointerDownHandler);
        if (pressed == null) { Console.WriteLine("nothing at " + path + " handles a pointer"); return; }
        Run(Math.Max(1, (int)Math.Ceiling(seconds / EngineLoop.FrameTime)));
        ExecuteEvents.Execute(pressed, ped, ExecuteEvents.pointerUpHandler);
    }

    // ---------------- scroll ----------------
    static void Scroll(string path, string value)
    {
        var go = Find(path);
        if (go == null) return;
        var sr = go.GetComponentInParent<UnityEngine.UI.ScrollRect>();
        if (sr == null) { Console.WriteLine("no scroll view at " + path); return; }
        float v = float.Parse(value, System.Globalization.CultureInfo.InvariantCulture);
        if (sr.vertical) sr.verticalNormalizedPosition = v; else sr.horizontalNormalizedPosition = v;
    }

    // ---------------- input ----------------
    static void Input(string path, string text)
    {
        var go = Find(path);
        if (go == null) return;
        Component field = null;
        foreach (var c in go.GetComponents<Component>())
        {
            if (c == null) continue;
            var tp = c.GetType().GetProperty("text", BindingFlags.Public | BindingFlags.Instance, null, typeof(string), Type.EmptyTypes, null);
            if (tp == null || !tp.CanWrite) continue;
            if (field == null || HasMember(c.GetType(), "onEndEdit")) field = c;
        }
        var slider = go.GetComponent<UnityEngine.UI.Slider>();
        if (field == null && slider != null) { slider.value = float.Parse(text, System.Globalization.CultureInfo.InvariantCulture); return; }
        if (field == null) { Console.WriteLine("no input field at " + path); return; }
        field.GetType().GetProperty("text", BindingFlags.Public | BindingFlags.Instance, null, typeof(string), Type.EmptyTypes, null).SetValue(field, text);
        InvokeEvent(field, "onEndEdit", text);
        InvokeEvent(field, "onSubmit", text);
    }

    static void InvokeEvent(object owner, string member, string arg)
    {
        const BindingFlags flags = BindingFlags.Public | BindingFlags.Instance;
        Type t = owner.GetType();
        object ev = t.GetProperty(member, flags)?.GetValue(owner) ?? t.GetField(member, flags)?.GetValue(owner);
        if (ev == null) return;
        var invoke = ev.GetType().GetMethod("Invoke", new[] { typeof(string) });
        try { invoke?.Invoke(ev, new object[] { arg }); }
        catch (TargetInvocationException e) { UnityEngine.Debug.LogException(e.InnerException ?? e); }
    }
}
