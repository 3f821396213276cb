// Stand-in for the Unity engine: the components and assets the project's scripts add or use. Most hold what is set
// on them and nothing more; nothing is rendered or heard.
using System.Collections.Generic;
using System.Linq;
using UnityStandIn;

namespace UnityEngine
{
    public class Texture : Object { }
    public class Texture2D : Texture { }
    public class Material : Object { }
    public class AudioClip : Object { }
    public class TerrainData : Object { }

    public class Renderer : Component { public Material material; }
    public class MeshRenderer : Renderer { }
    public class SpriteRenderer : Renderer { }
    public class TrailRenderer : Renderer { }

    public enum LightType { Spot, Directional, Point, Area }
    public class Light : Behaviour { public LightType type; }
    public class LightProbeGroup : Behaviour { }
    public class ReflectionProbe : Behaviour { }
    public class FlareLayer : Behaviour { }
    public class GUILayer : Behaviour { }
    public class AudioListener : Behaviour { }
    public class AudioReverbZone : Behaviour { }
    public class ParticleSystem : Component { }
    public class TextMesh : Component { public string text; }
    public class Cloth : Component { }
    public class WindZone : Component { }
    public class ConstantForce : Behaviour { }
    public class HingeJoint : Component { }
    public class FixedJoint : Component { }
    public class SpringJoint : Component { }
    public class CharacterJoint : Component { }

    public class Terrain : Behaviour
    {
        public TerrainData terrainData;

        public static GameObject CreateTerrainGameObject(TerrainData assignTerrain)
        {
            var g = new GameObject("Terrain");
            // Only the Terrain is added here; Unity's CreateTerrainGameObject also gives the
            // object a TerrainCollider.
            g.AddComponent<Terrain>().terrainData = assignTerrain;
            return g;
        }
    }

    // Colliders are boxes of their object's position and scale (see Physics).
    public class Collider : Component { public bool isTrigger; }
    public class BoxCollider : Collider { }
    public class SphereCollider : Collider { }
    public class CapsuleCollider : Collider { }
    public class WheelCollider : Collider { }
    public class MeshCollider : Collider { }
    public class Collider2D : Behaviour { public bool isTrigger; }
    public class BoxCollider2D : Collider2D { }
    /// <summary>
    /// Holds a velocity and nothing else: there is no mass, and gravity never acts, unlike a Unity
    /// Rigidbody, which falls by default.
    /// </summary>
    public class Rigidbody : Component { public Vector3 velocity; }

    public class Collision
    {
        public Collider collider;
        public GameObject gameObject => collider.gameObject;
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60, aspect = 1;
        public static Camera main => Host.Live().Where(g => g.tag == "MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null);
        // The camera of the scene view the host draws.
        public static Camera current { get; set; }

        public Ray ViewportPointToRay(Vector3 position)
        {
            float t = System.MathF.Tan(fieldOfView * Mathf.Deg2Rad / 2);
            return new Ray(transform.position, transform.rotation * new Vector3((position.x * 2 - 1) * t * aspect, (position.y * 2 - 1) * t, 1));
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool isPlaying { get; private set; }
        /// <summary>
        /// Plays nothing, and isPlaying stays true from then on; in Unity it turns false once the
        /// clip has finished.
        /// </summary>
        public void Play() => isPlaying = clip != null;
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, int> integers = new Dictionary<string, int>();
        public void SetInteger(string name, int value) => integers[name] = value;
        public int GetInteger(string name) => integers.GetValueOrDefault(name);
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour { public string text; }
    public class Image : Behaviour { }
}

namespace UnityEngine.AI
{
    // Moves straight toward its destination at its speed; there is no mesh to path on.
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        Vector3? destination;

        public bool SetDestination(Vector3 target)
        {
            destination = target;
            // Always true in this stub; Unity's agent returns false when the request fails.
            return true;
        }

        void Update()
        {
            if (destination != null) transform.position = Vector3.MoveTowards(transform.position, destination.Value, speed * Time.deltaTime);
        }
    }
}
