// Stand-in for the Spine runtime's animation state: plays a skeleton's named animations, read from
// Assets/Animations/<skeleton>.json in the animator data's form ({"states": {name: {"length": s,
// "loop": b, "events": [{"time": s, "function": name}]}}}), and raises each event as time passes it.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace Spine
{
    public class EventData
    {
        public string Name { get; private set; }

        public EventData(string name)
        {
            Name = name;
        }
    }

    public class Event
    {
        public EventData Data { get; private set; }

        public Event(EventData data)
        {
            Data = data;
        }
    }

    public class AnimationState
    {
        public delegate void EventDelegate(AnimationState state, int trackIndex, Event e);

        public event EventDelegate Event;

        class Track
        {
            public string name;
            public bool loop;
            public float time;
        }

        readonly JsonElement animations;
        readonly Dictionary<int, Track> tracks = new Dictionary<int, Track>();

        /// <summary>
        /// Spine builds the state from an AnimationStateData; this stub takes a skeleton name, and
        /// when no such file exists it holds no animations.
        /// </summary>
        public AnimationState(string skeleton)
        {
            var file = Path.Combine(UnityEngine.Engine.AssetsPath, "Animations", skeleton + ".json");
            if (File.Exists(file))
                animations = JsonDocument.Parse(File.ReadAllText(file)).RootElement.GetProperty("states").Clone();
        }

        public void SetAnimation(int trackIndex, string animationName, bool loop)
        {
            // A name the skeleton lacks is logged and the track keeps what it was playing, where
            // Spine throws an ArgumentException.
            if (animations.ValueKind != JsonValueKind.Object || !animations.TryGetProperty(animationName, out _))
            {
                UnityEngine.Debug.LogError("Animation not found: " + animationName);
                return;
            }
            tracks[trackIndex] = new Track { name = animationName, loop = loop };
        }

        /// <summary>Advances each track by delta seconds, raising the events passed on the way, until
        /// a handler sets the track another animation.</summary>
        public void Update(float delta)
        {
            foreach (var pair in new List<KeyValuePair<int, Track>>(tracks))
            {
                var track = pair.Value;
                var animation = animations.GetProperty(track.name);
                float length = animation.TryGetProperty("length", out var l) ? l.GetSingle() : 0f;
                float from = track.time, to = from + delta;
                track.time = to;
                var fired = new List<string>();
                if (animation.TryGetProperty("events", out var events))
                    foreach (var e in events.EnumerateArray())
                        for (float t = e.GetProperty("time").GetSingle(); t <= to + 1e-6f; t += length)
                        {
                            if (t > from + 1e-6f || from == 0f && t == 0f)
                                fired.Add(e.GetProperty("function").GetString());
                            if (!track.loop || length <= 0)
                                break;
                        }
                foreach (var name in fired)
                    if (tracks[pair.Key] == track)
                        Event?.Invoke(this, pair.Key, new Event(new EventData(name)));
            }
        }
    }
}
