// Stand-in for the engine's rendering, audio and physics components: held, not simulated. Each keeps
// what the game's scripts set, so that they run and the host can read it back.
using System;
using System.Collections.Generic;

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

    public enum TextureFormat { ARGB32 = 5, RGB24 = 3, DXT1 = 10 }
    public enum ScaleMode { StretchToFill, ScaleAndCrop, ScaleToFit }

    /// <summary>A blank placeholder image: no pixels are kept.</summary>
    public class Texture2D : Texture
    {
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
        public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height) { }
        /// <summary>Takes the image's bytes; the placeholder keeps its size.</summary>
        public bool LoadImage(byte[] data) { return data != null && data.Length > 0; }
        public void Apply() { }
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
        public Material sharedMaterial { get { return material; } set { material = value; } }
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
        public bool mute;
        public bool playOnAwake = true;
        public float minDistance = 1f;
        public float maxDistance = 500f;
        public AudioRolloffMode rolloffMode;
        public bool isPlaying { get; private set; }
        public int PlayCount { get; private set; }
        public void Play() { isPlaying = true; PlayCount++; }
        public void Play(ulong delay) { Play(); }
        public void PlayOneShot(AudioClip c) { PlayCount++; }
        public void PlayOneShot(AudioClip c, float volume) { PlayCount++; }
        public void Stop() { isPlaying = false; }
        public void Pause() { isPlaying = false; }
    }
    public class AudioListener : Behaviour { public static float volume = 1f; }

    public class Light : Behaviour
    {
        public Color color = Color.white;
        public float intensity = 1f;
        public float range = 10f;
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;
        public float nearClipPlane = 0.3f;
        public float farClipPlane = 1000f;
        public Color backgroundColor = Color.black;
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

    public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

    /// <summary>Keeps what is set; the forces are summed for the host to read, and nothing moves by itself.</summary>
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
        public Vector3 Force;
        public Vector3 position { get { return transform.position; } set { transform.position = value; } }
        public Quaternion rotation { get { return transform.rotation; } set { transform.rotation = value; } }
        public void AddForce(Vector3 f) { Force += f; }
        public void AddForce(Vector3 f, ForceMode mode) { Force += f; }
        public void AddForce(float x, float y, float z) { Force += new Vector3(x, y, z); }
        public void AddRelativeForce(Vector3 f) { Force += transform.TransformDirection(f); }
        public void AddForceAtPosition(Vector3 f, Vector3 p) { Force += f; }
        public void AddTorque(Vector3 t) { }
        public void AddRelativeTorque(Vector3 t) { }
        public void Sleep() { velocity = Vector3.zero; angularVelocity = Vector3.zero; }
        public void MovePosition(Vector3 p) { transform.position = p; }
    }

    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
        public Rigidbody attachedRigidbody { get { return GetComponent<Rigidbody>(); } }
    }
    public class BoxCollider : Collider { public Vector3 size = Vector3.one; public Vector3 center; }
    public class SphereCollider : Collider { public float radius = 0.5f; public Vector3 center; }
    public class MeshCollider : Collider { }

    public struct WheelFrictionCurve
    {
        public float extremumSlip, extremumValue, asymptoteSlip, asymptoteValue, stiffness;
    }
    public struct JointSpring { public float spring, damper, targetPosition; }
    public struct WheelHit
    {
        public Vector3 point, normal, forwardDir, sidewaysDir;
        public float force, forwardSlip, sidewaysSlip;
        public Collider collider;
    }

    /// <summary>Keeps the torques, steer angle and settings the scripts set; no ground contact.</summary>
    public class WheelCollider : Collider
    {
        public Vector3 center;
        public float motorTorque, brakeTorque, steerAngle, radius = 0.5f, suspensionDistance = 0.1f, mass = 1f, rpm;
        public WheelFrictionCurve forwardFriction, sidewaysFriction;
        public JointSpring suspensionSpring;
        public bool isGrounded { get { return false; } }
        public bool GetGroundHit(out WheelHit hit) { hit = new WheelHit(); return false; }
    }

    public class ContactPoint
    {
        public Vector3 point, normal;
        public Collider thisCollider, otherCollider;
    }

    /// <summary>A contact that the host delivers: the other object and the relative speed.</summary>
    public class Collision
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public Collider collider { get { return gameObject.GetComponent<Collider>(); } }
        public Rigidbody rigidbody { get { return gameObject.GetComponent<Rigidbody>(); } }
        public Vector3 relativeVelocity;
        public ContactPoint[] contacts = new ContactPoint[0];
        public Collision(GameObject other) { gameObject = other; contacts = new[] { new ContactPoint { point = other.transform.position } }; }
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
    }

    public struct RaycastHit
    {
        public Vector3 point, normal;
        public float distance;
        public Collider collider;
        public Transform transform { get { return collider != null ? collider.transform : null; } }
    }

    /// <summary>No geometry is simulated: a ray hits nothing.</summary>
    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float distance) { hit = new RaycastHit(); return false; }
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit) { hit = new RaycastHit(); return false; }
        public static bool Raycast(Vector3 origin, Vector3 direction, float distance) { return false; }
        public static bool Raycast(Ray ray, out RaycastHit hit, float distance) { hit = new RaycastHit(); return false; }
        public static void IgnoreCollision(Collider a, Collider b) { }
    }

    public enum FogMode { Linear = 1, Exponential, ExponentialSquared }
    public static class RenderSettings
    {
        public static bool fog;
        public static Color fogColor;
        public static float fogDensity, fogStartDistance, fogEndDistance;
        public static FogMode fogMode;
        public static Color ambientLight;
    }
    public static class QualitySettings
    {
        public static int currentLevel;
        public static void SetQualityLevel(int level) { currentLevel = level; }
    }

    public class Font : Object { }
    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
}
