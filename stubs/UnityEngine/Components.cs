// Stand-in for Unity's engine, not Unity: the built-in components (plain sphere physics, camera,
// animator and audio state, UI and navigation) and asset types, written from what the scripts call.
// Nothing is drawn or heard: there is no renderer or sound device here.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>A sphere of this radius around its object.</summary>
    public class Collider : Component
    {
        public float radius = 0.5f;
    }

    /// <summary>With useGravity it falls and comes to rest on the ground plane y = 0.</summary>
    public class Rigidbody : Component
    {
        public bool useGravity;
        public Vector3 velocity;
    }

    public struct Ray
    {
        public Vector3 origin, direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction.normalized;
        }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public float distance;
    }

    public static class Physics
    {
        static List<Collider> Colliders() => Engine.Active().SelectMany(g => g.components.OfType<Collider>()).ToList();

        /// <summary>The nearest active collider on the ray; one that holds the ray's origin is not hit.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            hitInfo = default;
            foreach (var c in Colliders())
            {
                var toCentre = c.transform.position - ray.origin;
                float along = Vector3.Dot(toCentre, ray.direction), r2 = c.radius * c.radius;
                float miss2 = Vector3.Dot(toCentre, toCentre) - along * along;
                if (toCentre.magnitude < c.radius || along < 0 || miss2 > r2) continue;
                float distance = along - MathF.Sqrt(r2 - miss2);
                if (hitInfo.collider == null || distance < hitInfo.distance) hitInfo = new RaycastHit { collider = c, distance = distance };
            }
            return hitInfo.collider != null;
        }

        /// <summary>One physics step: gravity, navigation agents, then trigger contacts.</summary>
        internal static void Simulate(float dt)
        {
            foreach (var g in Engine.Active().ToList())
            {
                var body = g.GetComponent<Rigidbody>();
                if (body != null && body.useGravity)
                {
                    body.velocity.y -= 9.81f * dt;
                    var p = g.transform.position + body.velocity * dt;
                    if (p.y <= 0)
                    {
                        p.y = 0;
                        body.velocity = Vector3.zero;
                    }
                    g.transform.position = p;
                }
                var agent = g.GetComponent<AI.NavMeshAgent>();
                if (agent?.destination != null)
                    g.transform.position = Vector3.MoveTowards(g.transform.position, agent.destination.Value, agent.speed * dt);
            }
            Engine.Touch(Colliders());
        }
    }

    public class Camera : Component
    {
        public float fieldOfView = 60f;

        /// <summary>The first active camera tagged "MainCamera".</summary>
        public static Camera main => Engine.Active().Where(g => g.tag == "MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null);

        /// <summary>A ray from the camera through that point of the screen.</summary>
        public Ray ScreenPointToRay(Vector3 position)
        {
            float h = MathF.Tan(fieldOfView * MathF.PI / 360f);
            var local = new Vector3((position.x / Screen.width * 2 - 1) * h * Screen.width / Screen.height, (position.y / Screen.height * 2 - 1) * h, 1);
            return new Ray(transform.position, transform.rotation * local);
        }
    }

    /// <summary>Keeps the parameters set on it; no animation is played.</summary>
    public class Animator : Component
    {
        public Dictionary<string, object> parameters = new Dictionary<string, object>();
        public void SetFloat(string name, float value) => parameters[name] = value;
        public void SetBool(string name, bool value) => parameters[name] = value;
    }

    public class AudioClip : Object { }

    /// <summary>Keeps its play state and volume; nothing is heard.</summary>
    public class AudioSource : Component
    {
        public float volume = 1f;
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
        public void Pause() => isPlaying = false;
        public void Stop() => isPlaying = false;
        public void PlayOneShot(AudioClip clip) { }
    }

    public class GUITexture : Component
    {
        public Color color;
    }

    /// <summary>Draws nothing: there is no editor view here.</summary>
    public static class Gizmos
    {
        public static Color color;
        public static void DrawSphere(Vector3 center, float radius) { }
    }

    public class Material : Object { }
    public class Mesh : Object { }
    public class MeshFilter : Component { }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public readonly Type type;
        public RequireComponent(Type requiredComponent) => type = requiredComponent;
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }

    /// <summary>A default slider: its value stays within 0..1.</summary>
    public class Slider : Component
    {
        float current;
        public float value { get => current; set => current = Math.Clamp(value, 0f, 1f); }
    }

    public class Scrollbar : Component { }
}

namespace UnityEngine.AI
{
    /// <summary>Moves its object straight to the destination at its speed, one physics step at a time.</summary>
    public class NavMeshAgent : Component
    {
        public float speed = 3.5f;
        internal Vector3? destination;

        public bool SetDestination(Vector3 target)
        {
            destination = target;
            return true;
        }
    }
}
