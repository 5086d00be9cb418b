// Stand-in for UnityEngine.Animator: plays the named states of Assets/Animations/<controller>.json
// ({"default": state, "states": {name: {"length": s, "loop": b, "events": [{"time": s, "function": f}]}}}),
// advances normalizedTime each frame and sends each event by name to the object's components.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public struct AnimatorStateInfo
    {
        internal string name;
        public float normalizedTime;
        public float length;
        public bool loop;

        public bool IsName(string stateName)
        {
            return Animator.Short(stateName) == name;
        }
    }

    public class Animator : Behaviour
    {
        public string controller = "";
        public float speed = 1f;
        RuntimeAnimatorController runtimeController;
        JsonElement states;
        bool loaded;
        string state;
        float time;

        internal static void TickAll()
        {
            foreach (var go in Engine.AllObjects())
                if (go.activeInHierarchy)
                    foreach (var a in go.GetComponents<Animator>())
                        if (a.enabled)
                            a.Tick();
        }

        float lastTime = -1f;

        void Load()
        {
            if (loaded)
                return;
            loaded = true;
            var file = Path.Combine(Engine.AssetsPath, "Animations", controller + ".json");
            if (!File.Exists(file))
                return;
            using var doc = JsonDocument.Parse(File.ReadAllText(file));
            var root = doc.RootElement.Clone();
            states = root.GetProperty("states");
            if (state == null && root.TryGetProperty("default", out var d))
                Enter(d.GetString());
        }

        internal static string Short(string stateName)
        {
            int dot = stateName.LastIndexOf('.');
            return dot < 0 ? stateName : stateName.Substring(dot + 1);
        }

        bool Has(string name, out JsonElement s)
        {
            s = default(JsonElement);
            return states.ValueKind == JsonValueKind.Object && states.TryGetProperty(name, out s);
        }

        void Enter(string stateName)
        {
            var name = Short(stateName);
            if (!Has(name, out _))
            {
                Debug.LogError("Animator.GotoState: State could not be found: " + stateName);
                return;
            }
            state = name;
            time = 0f;
            lastTime = UnityEngine.Time.time;
        }

        /// <summary>The controller asset: setting one plays its data (its name) from its default state.</summary>
        public RuntimeAnimatorController runtimeAnimatorController
        {
            get { return runtimeController; }
            set
            {
                runtimeController = value;
                controller = value == null ? "" : value.name;
                loaded = false;
                state = null;
                states = default(JsonElement);
            }
        }

        /// <summary>Disabled, or its object made inactive, it forgets its state: enabled again, it starts
        /// from its default state, as Unity's does.</summary>
        void OnDisable()
        {
            loaded = false;
            state = null;
            lastTime = -1f;
        }

        public void Play(string stateName)
        {
            Load();
            // This restarts the state even when it is already playing, and switches at once. Unity
            // leaves a playing state running and switches on the next update.
            Enter(stateName);
        }

        /// <summary>Plays the state from that point of its length.</summary>
        public void Play(string stateName, int layer, float normalizedTime)
        {
            Play(stateName);
            time = normalizedTime * Length();
        }

        public static int StringToHash(string name)
        {
            // Unity's hash gives other numbers, so these only match hashes made by this stub.
            int hash = 17;
            foreach (char c in Short(name))
                hash = hash * 31 + c;
            return hash;
        }

        /// <summary>Whether the controller has a state whose name has that hash.</summary>
        public bool HasState(int layer, int stateHash)
        {
            Load();
            if (states.ValueKind != JsonValueKind.Object)
                return false;
            foreach (var p in states.EnumerateObject())
                if (StringToHash(p.Name) == stateHash)
                    return true;
            return false;
        }

        public void PlayInFixedTime(string stateName)
        {
            Play(stateName);
        }

        public void CrossFade(string stateName, float transitionDuration, int layer)
        {
            // The fade is skipped and the state starts at once, whereas Unity blends over
            // transitionDuration.
            Play(stateName);
        }

        public void CrossFadeInFixedTime(string stateName, float transitionDuration)
        {
            Play(stateName);
        }

        /// <summary>Only the base layer is played: the weight of another layer changes nothing here.</summary>
        public void SetLayerWeight(int layerIndex, float weight)
        {
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            Load();
            float length = Length();
            bool loop = state != null && Has(state, out var s) && s.TryGetProperty("loop", out var lp) && lp.GetBoolean();
            return new AnimatorStateInfo { name = state, length = length, loop = loop, normalizedTime = length > 0 ? time / length : 1f };
        }

        float Length()
        {
            return state != null && Has(state, out var s) && s.TryGetProperty("length", out var l) ? l.GetSingle() : 0f;
        }

        void Tick()
        {
            Load();
            if (lastTime < 0 || state == null)
            {
                lastTime = UnityEngine.Time.time;
                return;
            }
            float dt = UnityEngine.Time.time - lastTime;
            lastTime = UnityEngine.Time.time;
            Has(state, out var s);
            float from = time, to = time + dt * speed, length = Length();
            bool loop = s.TryGetProperty("loop", out var lp) && lp.GetBoolean();
            time = to;
            var fired = new List<string>();
            if (s.TryGetProperty("events", out var events))
                foreach (var e in events.EnumerateArray())
                {
                    float at = e.GetProperty("time").GetSingle();
                    for (float t = at; t <= to + 1e-6f; t += length)
                    {
                        if (t > from + 1e-6f || from == 0f && t == 0f)
                            fired.Add(e.GetProperty("function").GetString());
                        if (!loop || length <= 0)
                            break;
                    }
                }
            var current = state;
            foreach (var f in fired)
                if (state == current)
                    foreach (var c in gameObject.GetComponents<MonoBehaviour>())
                        Messages.Send(c, f);
        }
    }
}

namespace UnityEngine
{
    /// <summary>Stand-in for an animator controller asset: the name of its data in Assets/Animations.</summary>
    public sealed class RuntimeAnimatorController : Object
    {
    }
}
