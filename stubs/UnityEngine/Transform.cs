// Stand-in for Unity's engine, not Unity: the transform hierarchy. World position = parent's world position + localPosition;
// scale and rotation are kept per object and not composed.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        Transform parentTransform;
        List<Transform> children = new List<Transform>();

        public Vector3 localPosition { get; set; }
        public Vector3 localScale { get; set; } = Vector3.one;
        public Quaternion rotation { get; set; } = Quaternion.identity;

        public Vector3 position
        {
            get => parentTransform == null ? localPosition : parentTransform.position + localPosition;
            set => localPosition = parentTransform == null ? value : value - parentTransform.position;
        }
        public Vector3 up
        {
            get => rotation * Vector3.up;
            // This setter makes a rotation about z from only the x and y of value. Unity's up
            // setter instead turns the object toward the full 3D direction.
            set => rotation = Quaternion.Euler(0, 0, Vector2.SignedAngle(Vector2.up, value));
        }
        public Transform parent
        {
            get => parentTransform;
            set
            {
                Vector3 world = position;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = world;
            }
        }
        public Transform root => parentTransform == null ? this : parentTransform.root;
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        internal Transform[] Children() => children.ToArray();
        public void Translate(Vector3 translation) => position += rotation * translation;

        internal override void Copied()
        {
            parentTransform = null;
            children = new List<Transform>();
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta { get; set; }
    }
}
