// Stand-in for the engine's rendering, audio and physics components: held, not simulated. Each keeps
// what the game's scripts set, so that they run and the host can read it back.

namespace UnityEngine
{
    public class Shader : Object
    {
        public static Shader Find(string name) { return new Shader { name = name }; }
    }

    public class Texture : Object
    {
        public int width { get; protected set; }
        public int height { get; protected set; }
    }

    public enum TextureFormat { DXT1 = 10 }
    public enum ScaleMode { ScaleToFit = 2 }

    /// <summary>A blank placeholder image: no pixels are kept.</summary>
    public class Texture2D : Texture
    {
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
        public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height) { }
        /// <summary>Takes the image's bytes; the placeholder keeps its size.</summary>
        public bool LoadImage(byte[] data) { return data != null && data.Length > 0; }
    }

    public class Material : Object
    {
        public Color color = Color.white;
        public Texture mainTexture;
        public Shader shader;
        public Material() { }
        public Material(Material source) { color = source.color; mainTexture = source.mainTexture; shader = source.shader; }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        Material[] _materials = { new Material() };
        public Material material { get { return _materials[0]; } set { _materials[0] = value; } }
        public Material[] materials { get { return _materials; } set { _materials = value; } }
        internal override void Reset()
        {
            Material[] m = new Material[_materials.Length];
            for (int i = 0; i < m.Length; i++) m[i] = new Material(_materials[i]);
            _materials = m;
        }
    }
    public class MeshRenderer : Renderer { }

    public class AudioClip : Object { }
    public enum AudioRolloffMode { Logarithmic }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public float pitch = 1f;
        public bool loop;
        public float minDistance = 1f;
        public float maxDistance = 500f;
        public AudioRolloffMode rolloffMode;
        public bool isPlaying { get; private set; }
        public int PlayCount { get; private set; }
        public void Play() { isPlaying = true; PlayCount++; }
        public void Stop() { isPlaying = false; }
    }
    public class AudioListener : Behaviour { }

    public class Light : Behaviour { }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;
        public float nearClipPlane = 0.3f;
        public float farClipPlane = 1000f;
        /// <summary>A pinhole projection onto the Screen, with y up from the bottom and z the depth.</summary>
        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 l = transform.InverseTransformPoint(p);
            float f = Screen.height / 2f / Mathf.Tan(fieldOfView * Mathf.Deg2Rad / 2f);
            float z = l.z == 0 ? 1e-5f : l.z;
            return new Vector3(Screen.width / 2f + l.x * f / z, Screen.height / 2f + l.y * f / z, l.z);
        }
        /// <summary>The first enabled camera tagged MainCamera.</summary>
        public static Camera main
        {
            get
            {
                foreach (GameObject go in GameObject.FindGameObjectsWithTag("MainCamera"))
                {
                    Camera c = go.GetComponent<Camera>();
                    if (c != null && c.enabled) return c;
                }
                return null;
            }
        }
    }


    /// <summary>Keeps what is set; the forces are summed, and the last one's point kept, for the host to read, and nothing
    /// moves by itself.</summary>
    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public Vector3 angularVelocity;
        public float mass = 1f;
        public float drag;
        public float angularDrag = 0.05f;
        public Vector3 centerOfMass;
        public Vector3 inertiaTensor = Vector3.one;
        public Quaternion inertiaTensorRotation = Quaternion.identity;
        public bool isKinematic;
        public bool useGravity = true;
        public bool freezeRotation;
        public Vector3 Force, ForcePoint;
        public void AddForce(Vector3 f) { Force += f; }
        public void AddForceAtPosition(Vector3 f, Vector3 p) { Force += f; ForcePoint = p; }
    }

    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
    }
    public class BoxCollider : Collider { public Vector3 size = Vector3.one; }
    public class SphereCollider : Collider { }
    public class MeshCollider : Collider { }

    public struct WheelFrictionCurve
    {
        public float stiffness;
    }
    public struct JointSpring { public float spring, damper; }
    public struct WheelHit
    {
        public Vector3 point;
        public float sidewaysSlip;
    }

    /// <summary>Keeps the torques, steer angle and settings the scripts set; no ground contact.</summary>
    public class WheelCollider : Collider
    {
        public Vector3 center;
        public float motorTorque, brakeTorque, steerAngle, radius = 0.5f, suspensionDistance = 0.1f, rpm;
        public WheelFrictionCurve forwardFriction, sidewaysFriction;
        public JointSpring suspensionSpring;
        public bool GetGroundHit(out WheelHit hit) { hit = new WheelHit(); return false; }
    }

    public class ContactPoint
    {
        public Vector3 point, normal;
    }

    /// <summary>A contact that the host delivers: the other object.</summary>
    public class Collision
    {
        public GameObject gameObject { get; internal set; }
        public ContactPoint[] contacts = new ContactPoint[0];
        public Collision(GameObject other) { gameObject = other; contacts = new[] { new ContactPoint { point = other.transform.position } }; }
    }

    public struct Ray
    {
        public Vector3 origin, direction;
    }

    public struct RaycastHit
    {
        public Vector3 point;
    }

    /// <summary>No geometry is simulated: a ray hits nothing.</summary>
    public static class Physics
    {
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float distance) { hit = new RaycastHit(); return false; }
        public static bool Raycast(Ray ray, out RaycastHit hit, float distance) { hit = new RaycastHit(); return false; }
    }

    public enum TextAnchor { MiddleLeft = 3, MiddleCenter, MiddleRight }
}
