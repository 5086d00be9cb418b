// The host's part of the engine: loads a scene, runs the frame loop and carries out typed commands,
// one a line (show, click, hold, drag, type, choose, open, pause, resume, wait, quit). play and the tests both drive it.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Play
{
    public class Host
    {
        /// <summary>A command that can't be carried out: its message is printed.</summary>
        class CommandException : ArgumentException
        {
            public CommandException(string message) : base(message)
            {
            }
        }

        readonly TextWriter output;

        /// <summary>With real time on, wait runs its frames at the pace of the clock, so that replies
        /// from the servers come in between them.</summary>
        public bool RealTime;

        public Host(string assetsPath, string dataPath, TextWriter output)
        {
            this.output = output;
            Engine.Reset(assetsPath, dataPath);
        }

        /// <summary>Builds the game's database, if it is not there yet, from the schema and a file of
        /// rows (SQL inserts): the rows a run starts with.</summary>
        public static void InsertRows(string database, string schema, string rows)
        {
            if (File.Exists(database))
                return;
            var db = new SimpleSQL.SimpleSQLManager(database);
            foreach (var file in new[] { schema, rows })
                foreach (var statement in File.ReadAllText(file).Split(';'))
                    if (statement.Trim().Length > 0)
                        db.Execute(statement);
        }

        /// <summary>Loads a scene layout and runs its first frame.</summary>
        public void LoadScene(string name)
        {
            UnityEngine.SceneManagement.SceneManager.LoadScene(name);
            Engine.Step();
        }

        /// <summary>Runs every line of the input, until quit or its end.</summary>
        public void RunAll(TextReader input)
        {
            string line;
            while (!Application.HasQuit && (line = input.ReadLine()) != null)
                if (!Run(line))
                    break;
        }

        /// <summary>Carries out one command and runs a frame; false on quit.</summary>
        public bool Run(string line)
        {
            var args = line.Trim().Split(' ', 2);
            var rest = args.Length > 1 ? args[1].Trim() : "";
            try
            {
                switch (args[0])
                {
                    case "":
                        return true;
                    case "quit":
                        return false;
                    case "show":
                        Show(rest);
                        break;
                    case "wait":
                        Wait(Number(rest));
                        return !Application.HasQuit;
                    case "click":
                        Click(Find(rest));
                        break;
                    case "hold":
                        Hold(Find(Before(rest)), Number(After(rest)));
                        break;
                    case "drag":
                        var parts = rest.Split(' ');
                        Drag(Find(string.Join(" ", parts.Take(parts.Length - 2))), Number(parts[parts.Length - 2]), Number(parts[parts.Length - 1]));
                        break;
                    case "type":
                        var field = Component<InputField>(FindPath(rest, out var text));
                        field.text = text;
                        field.onEndEdit.Invoke(text);
                        break;
                    case "pause":
                    case "resume":
                        Engine.Broadcast("OnApplicationPause", args[0] == "pause");
                        break;
                    case "open":
                        Open(rest);
                        break;
                    case "choose":
                        Component<Dropdown>(Find(Before(rest))).value = (int)Number(After(rest));
                        break;
                    default:
                        output.WriteLine("unknown command: " + args[0]);
                        return true;
                }
            }
            catch (CommandException e)
            {
                output.WriteLine(e.Message);
                return true;
            }
            catch (Exception e)
            {
                // A handler's exception is logged, as the engine logs one, and the game goes on.
                Debug.LogException(e);
            }
            Engine.Step();
            return !Application.HasQuit;
        }

        void Wait(float seconds)
        {
            if (!RealTime)
            {
                Engine.Run(seconds);
                return;
            }
            var clock = System.Diagnostics.Stopwatch.StartNew();
            for (int i = 1; i <= (int)Math.Round(seconds / Engine.FrameTime) && !Application.HasQuit; i++)
            {
                Engine.Step();
                int ahead = (int)(i * Engine.FrameTime * 1000 - clock.ElapsedMilliseconds);
                if (ahead > 0)
                    System.Threading.Thread.Sleep(ahead);
            }
        }

        /// <summary>Opens a view by name, as the town's menus would: a hero's views get the hero of
        /// the pid given (HeroPetProperty with its tab, 1 if not given).</summary>
        static void Open(string rest)
        {
            var a = rest.Split(' ');
            var pet = a.Length > 1 ? DataPort.pet.GetUserPetPID((int)Number(a[1])) : null;
            if (a.Length > 1 && pet == null)
                throw new CommandException("no hero " + a[1]);
            object data = a[0] == UIViewName.HeroPetProperty ? new HeroPetData { userPet = pet, selectTab = a.Length > 2 ? (int)Number(a[2]) : 1 } : pet;
            MainController.OpenUI(a[0], null, data);
        }

        static string Before(string s)
        {
            int cut = s.LastIndexOf(' ');
            return cut < 0 ? s : s.Substring(0, cut);
        }

        static string After(string s)
        {
            return s.Substring(s.LastIndexOf(' ') + 1);
        }

        static float Number(string s)
        {
            if (!float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out var f))
                throw new CommandException("not a number: " + s);
            return f;
        }

        static T Component<T>(GameObject go) where T : Component
        {
            var c = go.GetComponent<T>();
            if (c == null)
                throw new CommandException("no " + typeof(T).Name + " on " + go.name);
            return c;
        }

        /// <summary>An object by its path from a root object, inactive ones too.</summary>
        public static GameObject Lookup(string path)
        {
            var parts = path.Trim('/').Split('/');
            foreach (var root in Named(Engine.Roots().Select(r => r.transform), parts[0]))
            {
                var t = root;
                for (int i = 1; i < parts.Length && t != null; i++)
                    t = Named(t.Cast<Transform>(), parts[i]).FirstOrDefault();
                if (t != null)
                    return t.gameObject;
            }
            return null;
        }

        /// <summary>The siblings of that name, in order; "NAME#N" names only the N-th of them, from 1.</summary>
        static IEnumerable<Transform> Named(IEnumerable<Transform> siblings, string part)
        {
            int cut = part.LastIndexOf('#');
            if (cut < 0 || !int.TryParse(part.Substring(cut + 1), out int n))
                return siblings.Where(s => s.name == part);
            return siblings.Where(s => s.name == part.Substring(0, cut)).Skip(n - 1).Take(1);
        }

        static GameObject Find(string path)
        {
            var go = Lookup(path);
            if (go == null)
                throw new CommandException("no object at " + path);
            if (!go.activeInHierarchy)
                throw new CommandException(path + " is not active");
            return go;
        }

        /// <summary>The longest leading part of the line that names an object; the rest is the text.</summary>
        static GameObject FindPath(string line, out string rest)
        {
            for (int cut = line.Length; cut > 0; cut = line.LastIndexOf(' ', cut - 1))
                if (Lookup(line.Substring(0, cut)) != null)
                {
                    rest = cut < line.Length ? line.Substring(cut + 1) : "";
                    return Find(line.Substring(0, cut));
                }
            throw new CommandException("no object at " + line);
        }

        // Pointer events go to the nearest object, from the target up, that handles them.
        static void Send<T>(GameObject target, PointerEventData data, Action<T, PointerEventData> call) where T : class
        {
            for (var t = target.transform; t != null; t = t.parent)
            {
                var handlers = t.gameObject.GetComponents<T>().Where(h => !(h is Behaviour b) || b.enabled && b.gameObject.activeInHierarchy).ToList();
                if (handlers.Count == 0)
                    continue;
                foreach (var h in handlers)
                    call(h, data);
                return;
            }
        }

        static PointerEventData Press(GameObject go)
        {
            var p = (Vector2)go.transform.position;
            var data = new PointerEventData { position = p, pressPosition = p, pointerPress = go };
            Input.mousePosition = p;
            Send<IPointerEnterHandler>(go, data, (h, d) => h.OnPointerEnter(d));
            Send<IPointerDownHandler>(go, data, (h, d) => h.OnPointerDown(d));
            return data;
        }

        static void Release(GameObject go, PointerEventData data, bool click)
        {
            Send<IPointerUpHandler>(go, data, (h, d) => h.OnPointerUp(d));
            if (click)
                Send<IPointerClickHandler>(go, data, (h, d) => h.OnPointerClick(d));
        }

        static void Click(GameObject go)
        {
            Release(go, Press(go), true);
        }

        static void Hold(GameObject go, float seconds)
        {
            var data = Press(go);
            Engine.Run(seconds);
            Release(go, data, go.activeInHierarchy);
        }

        /// <summary>Press, drag by (dx, dy) over a few frames, release. Leaving the object's rect sends exit.</summary>
        static void Drag(GameObject go, float dx, float dy)
        {
            var data = Press(go);
            var half = go.transform is RectTransform r ? r.sizeDelta * 0.5f : Vector2.zero;
            const int steps = 5;
            data.dragging = true;
            Send<IBeginDragHandler>(go, data, (h, d) => h.OnBeginDrag(d));
            bool inside = true;
            for (int i = 1; i <= steps; i++)
            {
                data.delta = new Vector2(dx / steps, dy / steps);
                data.position = data.pressPosition + new Vector2(dx * i / steps, dy * i / steps);
                Input.mousePosition = data.position;
                Send<IDragHandler>(go, data, (h, d) => h.OnDrag(d));
                if (inside && (Math.Abs(dx * i / steps) > half.x || Math.Abs(dy * i / steps) > half.y))
                {
                    inside = false;
                    Send<IPointerExitHandler>(go, data, (h, d) => h.OnPointerExit(d));
                }
                Engine.Step();
            }
            Release(go, data, false);
            data.dragging = false;
            Send<IEndDragHandler>(go, data, (h, d) => h.OnEndDrag(d));
        }

        void Show(string path)
        {
            var roots = path.Length == 0 ? Engine.Roots().ToList() : new List<GameObject> { Find(path) };
            foreach (var root in roots)
                Print(root, 0);
        }

        void Print(GameObject go, int depth)
        {
            if (!go.activeInHierarchy)
                return;
            var line = new StringBuilder(new string(' ', depth * 2)).Append(go.name);
            foreach (var c in go.GetComponents<Component>())
                line.Append(State(c));
            output.WriteLine(line);
            foreach (Transform child in go.transform)
                Print(child.gameObject, depth + 1);
        }

        static string State(Component c)
        {
            switch (c)
            {
                case InputField f:
                    return " [input \"" + f.text + "\"]";
                case Text t:
                    return " [text \"" + t.text + "\"]";
                case TextMesh m:
                    return " [text \"" + m.text + "\"]";
                case Toggle t:
                    return " [toggle " + (t.isOn ? "on" : "off") + "]";
                case Dropdown d:
                    return " [dropdown " + d.value + " of " + string.Join("|", d.options.Select(o => o.text)) + "]";
                case Image i:
                    return " [image " + (i.sprite ? i.sprite.name : "none") + "]";
                case Button b:
                    return b.interactable ? " [button]" : " [button disabled]";
                default:
                    return "";
            }
        }
    }
}
