// Stand-in for Unity's Transform and RectTransform. World position is the parent's world position
// plus the local one; parents' rotation and scale are left out, so rotation and localRotation are
// the same.
using System;
using System.Collections.Generic;
using UnityStandIn;

namespace UnityEngine
{
    public class Transform : Component
    {
        internal Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        Vector3 _localPosition;
        Quaternion _rotation = Quaternion.identity;

        public Vector3 localScale = new Vector3(1f, 1f, 1f);

        // Like Unity, setting the parent keeps the world position.
        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                var world = position;
                if (parentTransform != null) parentTransform.children.Remove(this);
                parentTransform = value;
                if (value != null) value.children.Add(this);
                position = world;
                Engine.Wake(gameObject);
            }
        }

        public Vector3 localPosition { get { return _localPosition; } set { _localPosition = value; } }

        public Vector3 position
        {
            get { return parentTransform == null ? _localPosition : parentTransform.position + _localPosition; }
            set { _localPosition = parentTransform == null ? value : value - parentTransform.position; }
        }

        public Quaternion rotation { get { return _rotation; } set { _rotation = value; } }
        public Quaternion localRotation { get { return _rotation; } set { _rotation = value; } }

        public Vector3 eulerAngles
        {
            get { return _rotation.eulerAngles; }
            set { _rotation = Quaternion.Euler(value.x, value.y, value.z); }
        }

        // Unity's forward axis from the yaw (y) and the pitch (x, positive looking down).
        public Vector3 forward
        {
            get
            {
                double pitch = _rotation.eulerAngles.x * Math.PI / 180, yaw = _rotation.eulerAngles.y * Math.PI / 180;
                return new Vector3((float)(Math.Sin(yaw) * Math.Cos(pitch)), (float)-Math.Sin(pitch), (float)(Math.Cos(yaw) * Math.Cos(pitch)));
            }
        }

        public int childCount { get { return children.Count; } }

        public Transform GetChild(int index) { return children[index]; }

        // A direct child by name, inactive ones too.
        public Transform FindChild(string name) { return children.Find(c => c.gameObject.name == name); }

        internal void CopyPlace(Transform from)
        {
            parentTransform = from.parentTransform;
            if (parentTransform != null) parentTransform.children[parentTransform.children.IndexOf(from)] = this;
            children.AddRange(from.children);
            foreach (var c in children) c.parentTransform = this;
            _localPosition = from._localPosition;
            _rotation = from._rotation;
            localScale = from.localScale;
        }
    }

    public class RectTransform : Transform
    {
        // The host's part gives the size; the pivot is the centre, as in a default UI element.
        public Vector2 sizeDelta;

        public Rect rect { get { return new Rect(-sizeDelta.x / 2, -sizeDelta.y / 2, sizeDelta.x, sizeDelta.y); } }
    }
}
