// Stand-in for the Unity engine's built-in components and assets: they hold what they are
// given (no physics, animation playback, sound or rendering). Art is a blank placeholder.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Material : Object
    {
        public Color color = Color.white;
    }

    public class AudioClip : Object { }

    public class MeshRenderer : Component
    {
        public Material material;
    }

    public class Rigidbody : Component
    {
        // The sum of the forces added; nothing moves by it.
        public Vector3 force;
        public void AddForce(Vector3 f) { force += f; }
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> m_Params = new Dictionary<string, bool>();
        readonly Dictionary<string, int> m_TriggerFrame = new Dictionary<string, int>();

        public void SetBool(string name, bool value) { m_Params[name] = value; }

        // A trigger reads true until the frame after the one it was set in.
        public bool GetBool(string name)
        {
            bool v;
            int frame;
            if (m_TriggerFrame.TryGetValue(name, out frame) && Engine.frameCount <= frame + 1) return true;
            return m_Params.TryGetValue(name, out v) && v;
        }

        public void SetTrigger(string name) { m_TriggerFrame[name] = Engine.frameCount; }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool isPlaying;
        public void Play() { isPlaying = true; }
    }

    public class TextMesh : Component
    {
        public string text;
    }

    public class GUIText : Behaviour
    {
        public string text;
    }

    public class Collider : Component
    {
        public bool isTrigger;
    }

    public class BoxCollider : Collider { }

    public class Collision
    {
        public readonly Collider collider;
        public Collision(Collider c) { collider = c; }
    }
}
