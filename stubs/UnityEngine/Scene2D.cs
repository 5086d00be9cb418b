// Stand-in for the battle scene's engine parts: Camera, SpriteRenderer, TextMesh, Material,
// ParticleSystem (nothing is drawn or emitted), and Rigidbody2D, which moves by its velocity and
// gravity and forces, slowed by its drag, each fixed step (a kinematic body by its velocity only).
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Camera : Behaviour
    {
        /// <summary>The first enabled camera tagged MainCamera.</summary>
        public static Camera main
        {
            get
            {
                foreach (var go in Engine.AllObjects())
                    if (go.tag == "MainCamera" && go.activeInHierarchy && go.GetComponent<Camera>() is Camera c && c.enabled)
                        return c;
                return null;
            }
        }

        /// <summary>The camera's view is the world's x and y: a point's screen position is its own.</summary>
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            return position;
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return position;
        }
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public sealed class TextMesh : Component
    {
        public string text = "";
    }

    public sealed class Material : Object
    {
    }

    public sealed class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }

        public void Clear()
        {
        }

        public void Play(bool withChildren)
        {
            isPlaying = true;
        }
    }

    public static class Physics2D
    {
        public static Vector2 gravity = new Vector2(0, -9.81f);
    }

    public enum ForceMode
    {
        Force,
        Acceleration,
        Impulse,
        VelocityChange
    }

    public enum ForceMode2D
    {
        Force,
        Impulse
    }

    public sealed class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float gravityScale = 1f;
        public float mass = 1f;
        public float drag;
        public bool isKinematic;
        Vector2 force;

        public Vector2 position
        {
            get { return transform.position; }
            set { transform.position = new Vector3(value.x, value.y, transform.position.z); }
        }

        /// <summary>A force acts over the next fixed step; an impulse changes the velocity at once.</summary>
        public void AddForce(Vector2 value, ForceMode2D mode = ForceMode2D.Force)
        {
            if (mode == ForceMode2D.Impulse)
                velocity += value / mass;
            else
                force += value;
        }

        /// <summary>Moves every active body by one fixed step.</summary>
        internal static void StepAll(float dt)
        {
            foreach (var go in Engine.AllObjects())
                if (go.activeInHierarchy)
                    foreach (var body in go.GetComponents<Rigidbody2D>())
                    {
                        if (!body.isKinematic)
                            body.velocity = (body.velocity + (Physics2D.gravity * body.gravityScale + body.force / body.mass) * dt) * (1f / (1f + body.drag * dt));
                        body.force = Vector2.zero;
                        go.transform.position += (Vector3)(body.velocity * dt);
                    }
        }
    }

    public static class LayerMask
    {
        static readonly List<string> names = new List<string> { "Default" };

        /// <summary>Each layer name gets its own number, "Default" 0.</summary>
        public static int NameToLayer(string layerName)
        {
            if (!names.Contains(layerName))
                names.Add(layerName);
            return names.IndexOf(layerName);
        }
    }

    public static class RectTransformUtility
    {
        /// <summary>The screen point of a world point: the camera's view is the world's x and y.</summary>
        public static Vector2 WorldToScreenPoint(Camera cam, Vector3 worldPoint)
        {
            return worldPoint;
        }

        /// <summary>The world point of a screen point on the rectangle's plane: x and y as on the screen.</summary>
        public static bool ScreenPointToWorldPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector3 worldPoint)
        {
            worldPoint = new Vector3(screenPoint.x, screenPoint.y, rect.position.z);
            return true;
        }
    }

    public sealed class MultilineAttribute : PropertyAttribute
    {
    }
}
