// Stand-in for the Unity engine (not the engine): data-only parts, the inspector attributes, UI and TMPro.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        Dictionary<string, bool> bools = new();
        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out var value) && value;
    }

    public class SpriteRenderer : Component
    {
        public Color color;
        public Bounds bounds;
    }

    public class LineRenderer : Behaviour
    {
        public Vector3[] positions = new Vector3[2];
        public void SetPosition(int index, Vector3 position) => positions[index] = position;
    }

    public class ParticleSystem : Component
    {
        public Color startColor;
        public MainModule main => new MainModule { system = this };

        /// <summary>Writes through to its system.</summary>
        public struct MainModule
        {
            internal ParticleSystem system;
            public Color startColor { set => system.startColor = value; }
        }
    }

    /// <summary>An orthographic view of an 800 x 600 pixel screen, orthographic size 5, centred on the camera.</summary>
    public class Camera : Behaviour
    {
        /// <summary>
        /// Returns the first Camera on an active object, whatever its tag; Unity's Camera.main
        /// wants an enabled camera tagged MainCamera.
        /// </summary>
        public static Camera main => Object.FindObjectOfType<Camera>();

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            var c = transform.position;
            return new Vector3(c.x + (position.x - 400) / 60, c.y + (position.y - 300) / 60, c.z + position.z);
        }
    }

    public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
    public class HideInInspector : Attribute { }
}

namespace UnityEngine.Serialization
{
    public class FormerlySerializedAsAttribute : System.Attribute { }
}

namespace UnityEngine.UI
{
    public class Image : Component
    {
        public float fillAmount = 1;
    }
}

namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.Component
    {
        public string text = "";
    }
}
