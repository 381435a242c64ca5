// Stand-in for the Unity engine (not the engine): a transform with a parent, as src/ uses it.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        public Vector3 localPosition, localScale = new Vector3(1, 1, 1);
        public Quaternion rotation = Quaternion.identity;
        Transform parentTransform;
        internal List<Transform> children = new();

        /// <summary>Setting it keeps the world position.</summary>
        public Transform parent
        {
            get => parentTransform;
            set
            {
                var world = position;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = world;
            }
        }

        public Vector3 position
        {
            get
            {
                if (destroyed) throw new MissingReferenceException("The Transform has been destroyed.");
                return parentTransform == null ? localPosition : parentTransform.TransformPoint(localPosition);
            }
            set => localPosition = parentTransform == null ? value : parentTransform.InverseTransformPoint(value);
        }

        /// <summary>
        /// Unlike Unity, whose TransformPoint applies every ancestor's rotation and scale, this
        /// stub applies only this transform's own rotation and scale before adding its world
        /// position.
        /// </summary>
        internal Vector3 TransformPoint(Vector3 local) => position + rotation * new Vector3(localScale.x * local.x, localScale.y * local.y, localScale.z * local.z);

        public Vector3 InverseTransformPoint(Vector3 world)
        {
            var v = new Quaternion(-rotation.x, -rotation.y, -rotation.z, rotation.w) * (world - position);
            return new Vector3(v.x / localScale.x, v.y / localScale.y, v.z / localScale.z);
        }

        public Vector3 eulerAngles { set => rotation = Quaternion.Euler(value.x, value.y, value.z); }
        public Vector3 right => rotation * new Vector3(1, 0, 0);
        public Vector3 up => rotation * new Vector3(0, 1, 0);
    }
}
