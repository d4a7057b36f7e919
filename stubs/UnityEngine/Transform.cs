// Stand-in for UnityEngine.Transform: local and world position, turned by the parents' rotations.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component
	{
		private Transform parentTf;
		internal List<Transform> children = new List<Transform>();

		public Vector3 localPosition, localEulerAngles, localScale = Vector3.one;

		public Quaternion rotation
		{
			get { return parentTf == null ? Quaternion.Euler(localEulerAngles) : parentTf.rotation * Quaternion.Euler(localEulerAngles); }
		}

		public Vector3 position
		{
			// Parents' scale is left out, whereas in Unity a parent's scale also stretches the
			// child's world position.
			get { return parentTf == null ? localPosition : parentTf.position + parentTf.rotation * localPosition; }
			set { localPosition = parentTf == null ? value : Quaternion.Inverse(parentTf.rotation) * (value - parentTf.position); }
		}

		/// <summary>
		/// Setting the parent keeps the world position.
		/// </summary>
		public Transform parent
		{
			get { return parentTf; }
			set
			{
				Vector3 pos = position;
				Attach(value);
				position = pos;
			}
		}

		internal void Attach(Transform newParent)
		{
			if (parentTf != null)
				parentTf.children.Remove(this);
			parentTf = newParent;
			if (newParent != null)
				newParent.children.Add(this);
		}

		public Transform FindChild(string name) { return children.Find(c => c.name == name); }

		public void Translate(Vector3 translation) { position = position + rotation * translation; }
	}
}
