// Stand-in for the Unity engine's Transform: not the engine. Position and scale with parenting
// (no rotation); setting parent keeps the world position, and children can be enumerated.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        private Vector3 _localPosition;
        private Vector3 _localScale = new Vector3(1f, 1f, 1f);
        private Transform _parent;
        internal readonly List<Transform> children = new List<Transform>();

        public Transform parent
        {
            get { return _parent; }
            set
            {
                Vector3 world = position;
                _parent?.children.Remove(this);
                _parent = value;
                _parent?.children.Add(this);
                position = world;
            }
        }

        public Vector3 position
        {
            // A parent's rotation never turns the child's offset here, unlike Unity, where the
            // offset is rotated as well as scaled.
            get { return _parent == null ? _localPosition : _parent.position + Scale(_parent.lossyScale, _localPosition); }
            set
            {
                if (_parent == null)
                {
                    _localPosition = value;
                    return;
                }
                Vector3 offset = value - _parent.position;
                Vector3 scale = _parent.lossyScale;
                _localPosition = new Vector3(Divide(offset.x, scale.x), Divide(offset.y, scale.y), Divide(offset.z, scale.z));
            }
        }

        public Vector3 localScale
        {
            get { return _localScale; }
            set { _localScale = value; }
        }

        public Vector3 lossyScale
        {
            get { return _parent == null ? _localScale : Scale(_parent.lossyScale, _localScale); }
        }

        public IEnumerator GetEnumerator()
        {
            return new List<Transform>(children).GetEnumerator();
        }

        internal void CopyFrom(Transform other, Transform parent)
        {
            _localPosition = other._localPosition;
            _localScale = other._localScale;
            _parent = parent;
            parent?.children.Add(this);
        }

        private static Vector3 Scale(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);
        }

        private static float Divide(float value, float scale)
        {
            return scale == 0f ? 0f : value / scale;
        }
    }
}
