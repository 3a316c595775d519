// Stand-in for Unity's physics and navigation (UnityEngine.Physics, LayerMask, Collider, Rigidbody,
// Collision, UnityEngine.AI.NavMeshAgent), with the members that src/ calls. Rules carried here:
// - Layers by name and number as the code uses them: "plane" 8 (the ground), "Soldiers" 9,
//   "enemy" 13.
// - Physics.Raycast against the plane layer meets the ground y = 0.
// - Colliders overlap as spheres of their object's scale (radius half the largest lossy scale) and
//   call OnTriggerEnter (either is a trigger) or OnCollisionEnter on both objects, once per meeting.
//   A behaviour that declares either message sits on an object with a collider, as its prefab would:
//   a trigger when it declares OnTriggerEnter alone.
// - NavMeshAgent.SetDestination walks the object straight to the point at the agent's speed; an
//   agent whose object goes inactive forgets its destination, as in Unity.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public struct LayerMask
    {
        static readonly Dictionary<string, int> layers = new Dictionary<string, int> { { "Default", 0 }, { "plane", 8 }, { "Soldiers", 9 }, { "enemy", 13 } };
        public static int NameToLayer(string name) => layers.TryGetValue(name, out int l) ? l : -1;
        public static int GetMask(params string[] names) => names.Select(NameToLayer).Where(l => l >= 0).Aggregate(0, (m, l) => m | (1 << l));
    }

    public struct RaycastHit
    {
        public Vector3 point;
        public float distance;
    }

    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance, int layerMask)
        {
            hit = default;
            if ((layerMask & (1 << LayerMask.NameToLayer("plane"))) == 0 || ray.direction.y >= 0 || ray.origin.y < 0) return false;
            float d = -ray.origin.y / ray.direction.y;
            if (d > maxDistance) return false;
            hit.point = ray.origin + ray.direction * d;
            hit.point.y = 0;
            hit.distance = d;
            return true;
        }

        static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        internal static void Step()
        {
            var all = Engine.Scene().Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Collider>()).Where(c => c.enabled).ToList();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < all.Count; i++)
                for (int j = i + 1; j < all.Count; j++)
                {
                    Collider a = all[i], b = all[j];
                    if (a.go == b.go || Vector3.Distance(a.transform.position, b.transform.position) > a.Radius + b.Radius) continue;
                    now.Add((a, b));
                    if (touching.Contains((a, b))) continue;
                    bool trigger = a.isTrigger || b.isTrigger;
                    Send(a, b, trigger);
                    Send(b, a, trigger);
                }
            touching.Clear();
            touching.UnionWith(now);
        }

        static void Send(Collider self, Collider other, bool trigger)
        {
            if (!self || !other) return;
            foreach (var m in self.go.components.OfType<MonoBehaviour>().ToList())
                if (m.isActiveAndEnabled)
                    Engine.Call(m, trigger ? "OnTriggerEnter" : "OnCollisionEnter", trigger ? (object)other : new Collision { collider = other });
        }
    }

    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
        internal float Radius { get { var s = transform.lossyScale; return System.Math.Max(System.Math.Abs(s.x), System.Math.Max(System.Math.Abs(s.y), System.Math.Abs(s.z))) / 2; } }
    }
    public class SphereCollider : Collider { }

    public class Collision
    {
        public Collider collider;
        public GameObject gameObject => collider.gameObject;
        public Transform transform => collider.transform;
    }

    public class Rigidbody : Component { }
}

namespace UnityEngine.AI
{
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        public float stoppingDistance;
        Vector3? destination_;

        public bool SetDestination(Vector3 target) { destination_ = target; return true; }
        internal void Forget() => destination_ = null;

        internal void Walk()
        {
            if (destination_ == null || !enabled) return;
            Vector3 to = destination_.Value, at = transform.position;
            to.y = at.y;
            transform.position = Vector3.MoveTowards(at, to, speed * Time.deltaTime);
            if (to != at) transform.LookAt(to);
        }
    }
}
