/*
 * Turns one text line into simulated mouse, keyboard, voice and script actions, and prints what
 * happened. Execute splits the line into a lowercase command name and the rest, and Run sends them
 * to a helper. Pointer helpers find the object with Need and use Targets to work out what a UI
 * raycast and a collider would hit. They then drive EventDelivery moves, presses and releases,
 * with StandIn.Frame or StandIn.Run between steps, so the scripts see each step on its own frame.
 * Say writes into one shared buffer that each Execute clears, so an instance runs one command at a
 * time.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.Windows.Speech;

// The Player's commands (DESIGN.md "The Player"), one a line: what a user does with the mouse, the keyboard and the
// microphone, handed to the scripts through the stand-in's EventDelivery, each step followed by the frames that the
// action takes. Execute prints the command's own output (through StandIn.Print) and returns it.
public class Commands
{
    // How long the pointer rests on an object before pressing it, and the moves of a drag.
    public const float HoverSeconds = 0.2f;
    /// <summary>
    /// A drag makes this many moves, one a frame; with 10 the pointer covers a tenth of the way
    /// each frame.
    /// </summary>
    public const int DragSteps = 10;

    // HOOK (lead): "load PATH|INDEX" opens a scene; set by the Player's start once the build list is registered.
    // It receives the argument and returns the text to print (null for none).
    public static Func<string, string> Load;

    /// <summary>
    /// Collects every line Say prints during the current Execute, so the returned text holds that
    /// command's lines only.
    /// </summary>
    readonly StringBuilder output = new StringBuilder();

    /// <summary>
    /// Only the quit and exit commands set this, and nothing clears it, so the reading loop stops
    /// for good once it is set.
    /// </summary>
    public bool QuitRequested { get; private set; }

    public string Execute(string line)
    {
        // The buffer is cleared before the comment check, so a skipped line returns empty text
        // rather than the previous command's output.
        output.Clear();
        line = (line ?? string.Empty).Trim();
        if (line.Length == 0 || line.StartsWith("#") || line.StartsWith("//"))
        {
            return string.Empty;
        }
        // For "Click Canvas/Button" the name is "click" and rest is "Canvas/Button"; only the name
        // is lowercased, so paths keep their case.
        int space = line.IndexOf(' ');
        string name = (space < 0 ? line : line.Substring(0, space)).ToLowerInvariant();
        string rest = space < 0 ? string.Empty : line.Substring(space + 1).Trim();
        try
        {
            Run(name, rest);
        }
        catch (Exception e)
        {
            // A bad argument, such as "wait abc" making float.Parse throw, becomes an "error:"
            // line instead of ending the program.
            Say("error: " + e.Message);
        }
        // Every Say ends in a newline, so the trim drops only the final one and keeps the line
        // breaks between outputs.
        return output.ToString().TrimEnd('\n');
    }

    void Say(string text)
    {
        // Printing and recording together means the text reaches the console and is also returned
        // to whoever called Execute.
        StandIn.Print(text);
        output.Append(text).Append('\n');
    }

    void Run(string name, string rest)
    {
        // Commands that change input run their own frames so the next command sees the effect;
        // tree, quit and exit run none.
        switch (name)
        {
            case "wait":
                // The argument is seconds in invariant culture, so "wait 0.5" runs half a second
                // of frames.
                StandIn.Run(Number(rest));
                break;
            case "click":
                Click(rest);
                break;
            case "hover":
                Hover(rest);
                break;
            case "leave":
                Leave(rest);
                break;
            case "drag":
                Drag(rest);
                break;
            case "mouse":
            {
                // Raw coordinates only: unlike click and hover, MoveTo gets no target objects
                // here.
                List<string> args = Tokens(rest);
                if (args.Count != 2)
                {
                    Say("usage: mouse X Y");
                    return;
                }
                EventDelivery.EnsureEventSystem();
                EventDelivery.MoveTo(new Vector2(Number(args[0]), Number(args[1])));
                StandIn.Frame();
                break;
            }
            case "press":
                EventDelivery.EnsureEventSystem();
                // Press and release are separate commands, so any number of other commands can
                // fall between them; the button comes from Button.
                EventDelivery.Press(Button(rest));
                StandIn.Frame();
                break;
            case "release":
                EventDelivery.EnsureEventSystem();
                EventDelivery.Release(Button(rest));
                StandIn.Frame();
                break;
            case "type":
                Type(rest);
                break;
            case "key":
            {
                // Key down on one frame and key up on the next, so a script polling each state
                // sees one change per frame.
                KeyCode key = Input.KeyFromName(rest);
                EventDelivery.Key(key, true);
                StandIn.Frame();
                EventDelivery.Key(key, false);
                StandIn.Frame();
                break;
            }
            case "scroll":
                Scroll(rest);
                break;
            case "say":
                // Only a pair of quotes around the whole phrase is stripped before it is heard;
                // one frame follows for the listeners to react.
                PhraseRecognitionSystem.Hear(Unquote(rest));
                StandIn.Frame();
                break;
            case "call":
                Call(rest);
                break;
            case "tree":
                Tree(rest);
                break;
            case "load":
                // Load is null until Boot sets the hook; any non-empty text the hook returns is
                // printed.
                if (Load == null)
                {
                    Say("load: no build list registered");
                    return;
                }
                string loaded = Load(rest);
                if (!string.IsNullOrEmpty(loaded))
                {
                    Say(loaded);
                }
                break;
            case "quit":
            case "exit":
                QuitRequested = true;
                break;
            default:
                Say("unknown command: " + name);
                break;
        }
    }

    // ---- arguments ----

    static float Number(string text)
    {
        // Invariant culture makes "0.5" parse the same on any machine locale; bad text throws, and
        // Execute turns that into an error line.
        return float.Parse(text.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture);
    }

    static bool IsNumber(string text)
    {
        // The same parse without throwing, used to decide whether arguments are numbers or a path.
        return float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out _);
    }

    /// <summary>
    /// "right" gives 1 and "middle" gives 2; anything else, including "left" or empty text, gives
    /// 0.
    /// </summary>
    static int Button(string text)
    {
        switch (text.Trim().ToLowerInvariant())
        {
            case "right": return 1;
            case "middle": return 2;
            default: return 0;
        }
    }

    // Words, with "double quotes" around those that hold spaces.
    static List<string> Tokens(string text)
    {
        // For a "b c" d the tokens are a, b c and d; a quote inside a word, as in ab"c, is kept as
        // part of that word.
        List<string> tokens = new List<string>();
        int i = 0;
        while (i < text.Length)
        {
            if (char.IsWhiteSpace(text[i]))
            {
                i++;
                continue;
            }
            if (text[i] == '"')
            {
                int close = text.IndexOf('"', i + 1);
                if (close < 0)
                {
                    // With no closing quote the token runs to the end of the text, and i then
                    // passes Length, which ends the loop.
                    close = text.Length;
                }
                tokens.Add(text.Substring(i + 1, close - i - 1));
                i = close + 1;
                continue;
            }
            int start = i;
            while (i < text.Length && !char.IsWhiteSpace(text[i]))
            {
                i++;
            }
            tokens.Add(text.Substring(start, i - start));
        }
        return tokens;
    }

    // The first word (or "quoted words") and the rest of the line.
    static string FirstToken(string text, out string rest)
    {
        // For "My Panel/Item" 3 4 it returns My Panel/Item with rest "3 4"; without a leading
        // quote it splits at the first space.
        text = text.Trim();
        if (text.StartsWith("\""))
        {
            int close = text.IndexOf('"', 1);
            if (close < 0)
            {
                // An unclosed quote makes everything after it the token and leaves the rest empty.
                rest = string.Empty;
                return text.Substring(1);
            }
            rest = text.Substring(close + 1).Trim();
            return text.Substring(1, close - 1);
        }
        int space = text.IndexOf(' ');
        rest = space < 0 ? string.Empty : text.Substring(space + 1).Trim();
        return space < 0 ? text : text.Substring(0, space);
    }

    static string Unquote(string text)
    {
        text = text.Trim();
        // Quotes are stripped only when both ends have one, so a lone " or a half-quoted path is
        // returned unchanged.
        return text.Length >= 2 && text[0] == '"' && text[text.Length - 1] == '"' ? text.Substring(1, text.Length - 2) : text;
    }

    public static GameObject Find(string path)
    {
        // Finds only active objects; commands inside this class go through Need, which also
        // explains a failed lookup.
        return EventDelivery.FindPath(path, false);
    }

    GameObject Need(string path, bool includeInactive = false)
    {
        GameObject go = EventDelivery.FindPath(path, includeInactive);
        // A second search that includes inactive objects tells an inactive object from a missing
        // one; the caller gets null in both cases and just returns.
        if (go == null && !includeInactive && EventDelivery.FindPath(path, true) != null)
        {
            Say("refused: " + path + " (inactive)");
        }
        else if (go == null)
        {
            Say("no object at " + path);
        }
        return go;
    }

    // ---- pointer ----

    // What the pointer hits when it goes to the object: the object itself for the UI (unless the UI would not hit
    // it) and for colliders (when it has one that is on).
    void Targets(GameObject go, string path, out GameObject uiHit, out GameObject colliderHit)
    {
        uiHit = null;
        // A collider counts only on an active object; an object in a canvas can get both a UI hit
        // and a collider hit.
        colliderHit = go.activeInHierarchy && EventDelivery.HasCollider(go) ? go : null;
        if (EventDelivery.InCanvas(go.transform))
        {
            string refusal = EventDelivery.Refusal(go);
            if (refusal == null)
            {
                uiHit = go;
                if (EventSystem.current == null)
                {
                    // This and the not-interactable note below do not cancel the hit; the pointer
                    // still targets the object.
                    Say("note: no event system is on: the UI gets no pointer events");
                }
            }
            else
            {
                Say("refused: " + path + " (" + refusal + ")");
            }
            Selectable selectable = go.GetComponent<Selectable>();
            if (uiHit != null && selectable != null && !selectable.IsInteractable())
            {
                Say("note: " + path + " is not interactable");
            }
        }
        else if (colliderHit == null)
        {
            // Outside a canvas with no collider hit, the message tells an inactive object from an
            // active one that lacks both a graphic and a collider.
            Say("refused: " + path + " (" + (go.activeInHierarchy ? "no UI graphic and no collider on" : "inactive") + ")");
        }
    }

    void Click(string rest)
    {
        string path = rest;
        string linkId = null;
        // "click Canvas/Text #more" aims at link "more" in that text; LastIndexOf means an earlier
        // " #" stays part of the path.
        int hash = rest.LastIndexOf(" #", StringComparison.Ordinal);
        if (hash >= 0)
        {
            path = rest.Substring(0, hash).Trim();
            linkId = rest.Substring(hash + 2).Trim();
        }
        path = Unquote(path);
        GameObject go = Need(path);
        if (go == null)
        {
            return;
        }
        EventDelivery.EnsureEventSystem();
        Vector2 point = EventDelivery.ScreenCentre(go);
        if (linkId != null)
        {
            TMP_Text text = go.GetComponent<TMP_Text>();
            if (text == null)
            {
                Say("no text at " + path);
                return;
            }
            // The pointer goes to the link's screen point rather than the object's centre.
            if (!TMP_TextUtilities.LinkScreenPoint(text, linkId, out point))
            {
                Say("no link #" + linkId + " in " + path);
                return;
            }
        }
        Targets(go, path, out GameObject uiHit, out GameObject colliderHit);
        // Move, rest HoverSeconds, press, then release one frame later, so hover and press
        // handlers each run on their own frames.
        EventDelivery.MoveTo(point, uiHit, colliderHit);
        StandIn.Run(HoverSeconds);
        EventDelivery.Press(0, uiHit, colliderHit);
        StandIn.Frame();
        EventDelivery.Release(0, uiHit, colliderHit);
        StandIn.Frame();
    }

    void Hover(string rest)
    {
        string path = Unquote(rest);
        GameObject go = Need(path);
        if (go == null)
        {
            return;
        }
        EventDelivery.EnsureEventSystem();
        Targets(go, path, out GameObject uiHit, out GameObject colliderHit);
        // One move and one frame: enter and hover handlers run, but nothing is pressed.
        EventDelivery.MoveTo(EventDelivery.ScreenCentre(go), uiHit, colliderHit);
        StandIn.Frame();
    }

    // The pointer moves just off the object's right edge, over nothing.
    void Leave(string rest)
    {
        string path = Unquote(rest);
        // Inactive objects are allowed here, so the pointer can still be moved off an object that
        // has just been hidden.
        GameObject go = Need(path, true);
        if (go == null)
        {
            return;
        }
        Vector2 centre = EventDelivery.ScreenCentre(go);
        float halfWidth = 0f;
        RectTransform rect = go.transform as RectTransform;
        if (rect != null && EventDelivery.InCanvas(rect))
        {
            // For a canvas object the half width comes from its world bounds; with centre x 400
            // and half width 50 the pointer lands at 460.
            halfWidth = EventDelivery.WorldBounds(rect).extents.x;
        }
        else
        {
            Collider2D collider = go.GetComponent<Collider2D>();
            Camera camera = Camera.main;
            if (collider != null && camera != null)
            {
                // Outside a canvas the half width is the screen x of the 2D collider's right edge
                // minus the centre; without a Collider2D or a main camera it stays 0, 10 units
                // right of centre.
                halfWidth = camera.WorldToScreenPoint(collider.bounds.max).x - centre.x;
            }
        }
        EventDelivery.MoveTo(new Vector2(centre.x + halfWidth + 10f, centre.y), null, null);
        StandIn.Frame();
    }

    void Drag(string rest)
    {
        // For drag Piece "Slot A" the target is a path; for drag Piece 300 200 it is a screen
        // point.
        string path = FirstToken(rest, out string to);
        GameObject go = Need(path);
        if (go == null)
        {
            return;
        }
        if (to.Length == 0)
        {
            Say("usage: drag PATH TO (TO is a PATH or X Y)");
            return;
        }
        EventDelivery.EnsureEventSystem();
        Vector2 start = EventDelivery.ScreenCentre(go);
        Vector2 end;
        GameObject target = null;
        List<string> toTokens = Tokens(to);
        // Only exactly two numeric tokens count as coordinates; anything else is read as a target
        // path.
        if (toTokens.Count == 2 && IsNumber(toTokens[0]) && IsNumber(toTokens[1]))
        {
            end = new Vector2(Number(toTokens[0]), Number(toTokens[1]));
        }
        else
        {
            string toPath = Unquote(to);
            target = Need(toPath);
            if (target == null)
            {
                return;
            }
            end = EventDelivery.ScreenCentre(target);
        }
        Targets(go, path, out GameObject uiHit, out GameObject colliderHit);
        if (uiHit == null && colliderHit == null)
        {
            // Nothing would take the press, and Targets has already said why, so the drag stops
            // before moving.
            return;
        }
        EventDelivery.MoveTo(start, uiHit, colliderHit);
        StandIn.Run(HoverSeconds);
        EventDelivery.Press(0, uiHit, colliderHit);
        StandIn.Frame();
        GameObject endUi = null;
        GameObject endCollider = null;
        for (int i = 1; i <= DragSteps; i++)
        {
            // From start (0,0) to end (100,0) in 10 steps the pointer visits (10,0), (20,0) and so
            // on up to (100,0).
            Vector2 p = Vector2.Lerp(start, end, (float)i / DragSteps);
            if (i == DragSteps && target != null && target.activeInHierarchy)
            {
                // On the last step an active target is used directly as the hit, with no raycast,
                // when it passes the same UI and collider checks Targets uses.
                endUi = EventDelivery.InCanvas(target.transform) && EventDelivery.Refusal(target) == null ? target : null;
                endCollider = EventDelivery.HasCollider(target) ? target : null;
            }
            else
            {
                // Every other step finds hits by raycasting at the current point, with the dragged
                // object passed along.
                endUi = EventDelivery.RaycastUI(p, go);
                endCollider = EventDelivery.RaycastCollider(p, go);
            }
            EventDelivery.MoveTo(p, endUi, endCollider);
            StandIn.Frame();
        }
        // The release reuses the hits of the last step, so the drop goes to whatever was under the
        // pointer at the end.
        EventDelivery.Release(0, endUi, endCollider);
        StandIn.Frame();
    }

    void Scroll(string rest)
    {
        string path = FirstToken(rest, out string amount);
        GameObject go = Need(path);
        if (go == null)
        {
            return;
        }
        // The amount must be one number, so "scroll Panel 3 4" prints the usage line.
        if (!IsNumber(amount))
        {
            Say("usage: scroll PATH DY");
            return;
        }
        EventDelivery.EnsureEventSystem();
        Targets(go, path, out GameObject uiHit, out GameObject colliderHit);
        EventDelivery.MoveTo(EventDelivery.ScreenCentre(go), uiHit, colliderHit);
        // Only a vertical delta is sent, and there is no hover pause before it.
        EventDelivery.Scroll(new Vector2(0f, Number(amount)), uiHit);
        StandIn.Frame();
    }

    // ---- keyboard ----

    // Clicks the field (it takes the focus and selects its text), types the text a character a frame, then Enter
    // (for single-line fields: onSubmit and onEndEdit).
    void Type(string rest)
    {
        string path = FirstToken(rest, out string text);
        // The text is the rest of the line as written, quotes included; each \n in it becomes a
        // real newline.
        text = text.Replace("\\n", "\n");
        GameObject go = Need(path);
        if (go == null)
        {
            return;
        }
        TMP_InputField tmpField = go.GetComponent<TMP_InputField>();
        InputField field = go.GetComponent<InputField>();
        if (tmpField == null && field == null)
        {
            Say("no input field at " + path);
            return;
        }
        // TMP_InputField wins when both field types are on the object.
        Selectable selectable = tmpField != null ? (Selectable)tmpField : field;
        if (!selectable.IsInteractable())
        {
            Say("refused: " + path + " (not interactable)");
            return;
        }
        bool focused = tmpField != null ? tmpField.isFocused : field.isFocused;
        if (!focused)
        {
            // Quote keeps a path with spaces intact through Click's Unquote; focus is checked
            // again after the click's frames.
            Click(Quote(path));
            focused = tmpField != null ? tmpField.isFocused : field.isFocused;
            if (!focused)
            {
                Say("refused: " + path + " (did not take the focus)");
                return;
            }
        }
        foreach (char c in text)
        {
            EventDelivery.Type(c);
            StandIn.Frame();
        }
        // Fields that take newlines get no Enter, since Return would add a line there; other
        // fields get Return down for one frame and Return up with no frame after it.
        bool newline = tmpField != null ? tmpField.lineType == TMP_InputField.LineType.MultiLineNewline : field.lineType == InputField.LineType.MultiLineNewline;
        if (!newline)
        {
            EventDelivery.Key(KeyCode.Return, true);
            StandIn.Frame();
            EventDelivery.Key(KeyCode.Return, false);
        }
    }

    static string Quote(string path)
    {
        // Adds quotes only when the path holds a space, the form Click's Unquote strips.
        return path.Contains(" ") ? "\"" + path + "\"" : path;
    }

    // ---- call ----

    void Call(string rest)
    {
        // For call Canvas/Panel Menu Open 2 true the tokens are path, component type name, method
        // name, then the arguments "2" and "true".
        List<string> args = Tokens(rest);
        if (args.Count < 3)
        {
            Say("usage: call PATH COMPONENT METHOD [ARGS]");
            return;
        }
        // Inactive objects are allowed, so methods can be called on hidden objects.
        GameObject go = Need(args[0], true);
        if (go == null)
        {
            return;
        }
        Component component = null;
        foreach (Component c in go.GetComponents<Component>())
        {
            // The first component whose short or full type name matches wins; null entries in the
            // list are skipped.
            if (c != null && (c.GetType().Name == args[1] || c.GetType().FullName == args[1]))
            {
                component = c;
                break;
            }
        }
        if (component == null)
        {
            Say("no component " + args[1] + " at " + args[0]);
            return;
        }
        List<string> values = args.GetRange(3, args.Count - 3);
        // Public instance methods, inherited ones included, are tried in reflection order, and the
        // first one whose parameters all convert is called.
        foreach (MethodInfo method in component.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public))
        {
            if (method.Name != args[2] || !TryConvert(method.GetParameters(), values, out object[] converted))
            {
                continue;
            }
            object result;
            try
            {
                result = method.Invoke(component, converted);
            }
            catch (TargetInvocationException e)
            {
                // An exception thrown inside the method is logged unwrapped, and one frame still
                // runs before returning.
                Debug.LogException(e.InnerException ?? e);
                StandIn.Frame();
                return;
            }
            // An IEnumerator result is started as a coroutine when the component is a
            // MonoBehaviour; any other non-void result is printed after "= ".
            if (result is System.Collections.IEnumerator routine && component is MonoBehaviour behaviour)
            {
                behaviour.StartCoroutine(routine);
            }
            else if (method.ReturnType != typeof(void))
            {
                Say("= " + (result == null ? "null" : Convert.ToString(result, CultureInfo.InvariantCulture)));
            }
            StandIn.Frame();
            return;
        }
        Say("no method " + args[2] + " of " + args[1] + " takes " + values.Count + " argument(s) like those");
    }

    static bool TryConvert(ParameterInfo[] parameters, List<string> values, out object[] converted)
    {
        converted = new object[parameters.Length];
        // More values than parameters never match; the array is built first so the out parameter
        // is set on every path.
        if (values.Count > parameters.Length)
        {
            return false;
        }
        for (int i = 0; i < parameters.Length; i++)
        {
            if (i >= values.Count)
            {
                if (!parameters[i].HasDefaultValue)
                {
                    return false;
                }
                // Missing trailing values fall back to declared defaults; Open(int n, bool fast =
                // false) called with "2" gets 2 and false.
                converted[i] = parameters[i].DefaultValue;
                continue;
            }
            if (!TryConvert(parameters[i].ParameterType, values[i], out converted[i]))
            {
                return false;
            }
        }
        return true;
    }

    static bool TryConvert(Type type, string value, out object result)
    {
        result = null;
        CultureInfo inv = CultureInfo.InvariantCulture;
        if (type == typeof(string))
        {
            result = value;
            return true;
        }
        // Integer types reject decimals, so "2.5" does not match an int parameter; float and
        // double accept them.
        if (type == typeof(int) && int.TryParse(value, NumberStyles.Integer, inv, out int i))
        {
            result = i;
            return true;
        }
        if (type == typeof(float) && float.TryParse(value, NumberStyles.Float, inv, out float f))
        {
            result = f;
            return true;
        }
        if (type == typeof(double) && double.TryParse(value, NumberStyles.Float, inv, out double d))
        {
            result = d;
            return true;
        }
        if (type == typeof(long) && long.TryParse(value, NumberStyles.Integer, inv, out long l))
        {
            result = l;
            return true;
        }
        // bool.TryParse ignores case, so "True" and "true" both work; enum names are matched
        // ignoring case too.
        if (type == typeof(bool) && bool.TryParse(value, out bool b))
        {
            result = b;
            return true;
        }
        if (type.IsEnum)
        {
            try
            {
                result = Enum.Parse(type, value, true);
                return true;
            }
            catch (ArgumentException)
            {
                return false;
            }
        }
        if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
        {
            // Objects and components are given by path, inactive ones included; for a component
            // type the object must carry that component.
            GameObject go = EventDelivery.FindPath(value, true);
            if (go == null)
            {
                return false;
            }
            result = type == typeof(GameObject) ? go : (object)go.GetComponent(type);
            return result != null;
        }
        // Any other parameter type, such as Vector2, never converts, so overloads that need one
        // are skipped.
        return false;
    }

    // ---- tree ----

    void Tree(string rest)
    {
        string path = Unquote(rest);
        if (path.Length == 0)
        {
            // With no path, every root whose own active flag is set is printed with its active
            // subtree.
            foreach (GameObject root in EventDelivery.RootObjects())
            {
                if (root.activeSelf)
                {
                    TreeOf(root, 0);
                }
            }
            return;
        }
        GameObject go = Need(path, true);
        if (go == null)
        {
            return;
        }
        if (!go.activeInHierarchy)
        {
            // An inactive object found by path prints only its name, none of its children.
            Say(go.name + " (inactive)");
            return;
        }
        TreeOf(go, 0);
    }

    void TreeOf(GameObject go, int depth)
    {
        // Two spaces of indent per depth; a child whose own active flag is off is skipped with its
        // whole subtree.
        Say(new string(' ', depth * 2) + Describe(go));
        for (int i = 0; i < go.transform.childCount; i++)
        {
            GameObject child = go.transform.GetChild(i).gameObject;
            if (child.activeSelf)
            {
                TreeOf(child, depth + 1);
            }
        }
    }

    static string F(float value)
    {
        // At most two decimals, with trailing zeros dropped: 1.234 gives "1.23", 0.50 gives "0.5"
        // and 2 gives "2".
        return value.ToString("0.##", CultureInfo.InvariantCulture);
    }

    static string ColorText(Color c)
    {
        return "(" + F(c.r) + "," + F(c.g) + "," + F(c.b) + "," + F(c.a) + ")";
    }

    static string Quoted(string text)
    {
        // Backslashes are escaped first so the ones added for quotes are not doubled; escaping
        // newlines keeps each description on one line.
        return "\"" + text.Replace("\\", "\\\\").Replace("\"", "\\\"").Replace("\n", "\\n") + "\"";
    }

    // One line: name, text, sprite, colour, position and the state of the UI controls on it.
    public static string Describe(GameObject go)
    {
        // Only departures from the defaults are listed: white colour, alpha 1 and a full fill are
        // left out, and TMP text is shown in place of legacy Text.
        List<string> parts = new List<string> { go.name };
        TMP_Text tmp = go.GetComponent<TMP_Text>();
        Text text = go.GetComponent<Text>();
        if (tmp != null)
        {
            parts.Add("text=" + Quoted(tmp.text));
        }
        else if (text != null)
        {
            parts.Add("text=" + Quoted(text.text));
        }
        Image image = go.GetComponent<Image>();
        if (image != null && image.sprite != null)
        {
            parts.Add("sprite=" + image.sprite.name);
        }
        if (image != null && image.type == Image.Type.Filled && image.fillAmount < 1f)
        {
            parts.Add("fill=" + F(image.fillAmount));
        }
        RawImage raw = go.GetComponent<RawImage>();
        if (raw != null && raw.texture != null)
        {
            parts.Add("texture=" + raw.texture.name);
        }
        SpriteRenderer spriteRenderer = go.GetComponent<SpriteRenderer>();
        if (spriteRenderer != null)
        {
            if (spriteRenderer.sprite != null)
            {
                parts.Add("sprite=" + spriteRenderer.sprite.name);
            }
            if (spriteRenderer.color != Color.white)
            {
                parts.Add("color=" + ColorText(spriteRenderer.color));
            }
            if (!spriteRenderer.enabled)
            {
                parts.Add("hidden");
            }
        }
        Graphic graphic = go.GetComponent<Graphic>();
        if (graphic != null)
        {
            if (graphic.color != Color.white)
            {
                parts.Add("color=" + ColorText(graphic.color));
            }
            CanvasRenderer renderer = go.GetComponent<CanvasRenderer>();
            if (renderer != null && renderer.GetAlpha() < 1f)
            {
                parts.Add("alpha=" + F(renderer.GetAlpha()));
            }
            if (!graphic.enabled)
            {
                parts.Add("hidden");
            }
        }
        Vector3 position = go.transform.position;
        // Positions are world positions: x and y for canvas objects, x, y and z for the rest.
        parts.Add(EventDelivery.InCanvas(go.transform) ? "@(" + F(position.x) + "," + F(position.y) + ")" : "@(" + F(position.x) + "," + F(position.y) + "," + F(position.z) + ")");
        Toggle toggle = go.GetComponent<Toggle>();
        if (toggle != null)
        {
            parts.Add(toggle.isOn ? "on" : "off");
        }
        Slider slider = go.GetComponent<Slider>();
        if (slider != null)
        {
            parts.Add("value=" + F(slider.value));
        }
        Scrollbar scrollbar = go.GetComponent<Scrollbar>();
        if (scrollbar != null)
        {
            parts.Add("value=" + F(scrollbar.value));
        }
        TMP_InputField tmpField = go.GetComponent<TMP_InputField>();
        if (tmpField != null)
        {
            parts.Add("input=" + Quoted(tmpField.text) + (tmpField.isFocused ? " focused" : ""));
        }
        InputField field = go.GetComponent<InputField>();
        if (field != null)
        {
            parts.Add("input=" + Quoted(field.text) + (field.isFocused ? " focused" : ""));
        }
        Selectable selectable = go.GetComponent<Selectable>();
        // This reads the interactable flag only, while Targets uses IsInteractable, which also
        // takes canvas groups into account; the group's own flags appear below.
        if (selectable != null && !selectable.interactable)
        {
            parts.Add("not interactable");
        }
        Canvas canvas = go.GetComponent<Canvas>();
        if (canvas != null && !canvas.enabled)
        {
            parts.Add("canvas off");
        }
        CanvasGroup group = go.GetComponent<CanvasGroup>();
        if (group != null)
        {
            if (group.alpha < 1f)
            {
                parts.Add("group alpha=" + F(group.alpha));
            }
            if (!group.interactable)
            {
                parts.Add("group not interactable");
            }
            if (!group.blocksRaycasts)
            {
                parts.Add("no raycasts");
            }
        }
        return string.Join(" ", parts);
    }
}
