// Engine stand-in: the transform hierarchy. Positions add up along the parents; rotation and scale
// are kept but not applied to the children.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
	public class Transform : Component, IEnumerable {
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition, localEulerAngles, localScale = Vector3.one;

		public Vector3 position {
			get => parentTransform == null ? localPosition : parentTransform.position + localPosition;
			set => localPosition = parentTransform == null ? value : value - parentTransform.position;
		}

		public Transform parent => parentTransform;
		public int childCount => children.Count;
		public Transform GetChild(int index) => children[index];
		public IEnumerator GetEnumerator() => children.ToArray().GetEnumerator();
		public void Rotate(float x, float y, float z) => localEulerAngles += new Vector3(x, y, z);

		// Keeps the world position, as Unity does.
		public void SetParent(Transform newParent) {
			Vector3 world = position;
			parentTransform?.children.Remove(this);
			parentTransform = newParent;
			newParent?.children.Add(this);
			position = world;
			Engine.Refresh(gameObject);
		}
	}

	// Every object's transform is one; the anchored position is the local x and y.
	public class RectTransform : Transform {
		public Vector2 sizeDelta;
		public Vector2 anchoredPosition {
			get => localPosition;
			set => localPosition = new Vector3(value.x, value.y, localPosition.z);
		}
	}
}
