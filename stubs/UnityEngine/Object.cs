// Stand-in for the Unity engine: objects, components, transforms and behaviours, as plain C#.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool mDestroyed;

		public static implicit operator bool(Object _o) { return !(_o is null) && !_o.mDestroyed; }
		public static bool operator ==(Object _a, Object _b)
		{
			bool aNull = !_a, bNull = !_b;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(_a, _b);
		}
		public static bool operator !=(Object _a, Object _b) { return !(_a == _b); }

		public static void Destroy(Object _obj, float _delay = 0f)
		{
			if (!(_obj is null))
				EngineHost.sPendingDestroys.Add(new KeyValuePair<Object, float>(_obj, Time.time + _delay));
		}

		public static Object Instantiate(Object _original, Vector3 _position, Quaternion _rotation)
		{
			GameObject copy = (_original as GameObject ?? ((Component)_original).gameObject).cloneTree(null);
			copy.transform.position = _position;
			copy.transform.rotation = _rotation;
			// The cloned GameObject is returned even when the original was a Component, unlike
			// Unity, which returns the matching component on the clone, so a cast back to the
			// component type fails here.
			return copy;
		}

		public static Object FindObjectOfType(Type _type)
		{
			return EngineHost.objects.Select(o => o.GetComponent(_type)).FirstOrDefault(c => c);
		}

		public override bool Equals(object _o) { return ReferenceEquals(this, _o); }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name; }
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		internal List<Component> mComponents = new List<Component>();
		public Transform transform;

		public GameObject(string _name)
		{
			name = _name;
			EngineHost.objects.Add(this);
			transform = (Transform)AddComponent(typeof(Transform));
		}

		public Component AddComponent(Type _type)
		{
			Component c = (Component)Activator.CreateInstance(_type);
			c.gameObject = this;
			mComponents.Add(c);
			EngineHost.sendMessage(c, "Awake");
			return c;
		}
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component GetComponent(Type _type) { return mComponents.FirstOrDefault(c => _type.IsInstanceOfType(c) && c); }
		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
		public bool CompareTag(string _tag) { return tag == _tag; }
		public static GameObject Find(string _name) { return EngineHost.objects.FirstOrDefault(o => o.name == _name); }

		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public GameObject gameObject { get { return this; } }

		internal GameObject cloneTree(Transform _parent)
		{
			GameObject copy = new GameObject(_parent == null ? name + "(Clone)" : name);
			copy.tag = tag;
			copy.transform.parent = _parent;
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localRotation = transform.localRotation;
			copy.transform.localScale = transform.localScale;
			foreach (Component c in mComponents.Where(c => c && !(c is Transform)).ToList())
				copy.mComponents.Add(c.copyTo(copy));
			foreach (Transform child in transform.mChildren.ToList())
				child.gameObject.cloneTree(copy.transform);
			foreach (Component c in copy.mComponents)
				EngineHost.sendMessage(c, "Awake");
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public Collider collider { get { return gameObject.collider; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public string tag { get { return gameObject.tag; } }
		public new string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public Component GetComponent(Type _type) { return gameObject.GetComponent(_type); }
		public bool CompareTag(string _tag) { return gameObject.CompareTag(_tag); }

		internal virtual Component copyTo(GameObject _target)
		{
			// The copy is shallow, so fields that reference objects inside the cloned hierarchy
			// still point at the originals, unlike Unity, which remaps such references to the
			// clones and copies only serialized fields.
			Component c = (Component)MemberwiseClone();
			c.gameObject = _target;
			return c;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class Coroutine
	{
		internal IEnumerator mRoutine;
		internal float mWakeTime;
		internal int mFrame;
		internal WWW mWww;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool mStarted;
		internal List<Coroutine> mCoroutines = new List<Coroutine>();

		public Coroutine StartCoroutine(IEnumerator _routine)
		{
			Coroutine co = new Coroutine { mRoutine = _routine };
			if (EngineHost.step(co))
				mCoroutines.Add(co);
			return co;
		}

		internal override Component copyTo(GameObject _target)
		{
			MonoBehaviour c = (MonoBehaviour)base.copyTo(_target);
			c.mStarted = false;
			c.mCoroutines = new List<Coroutine>();
			return c;
		}
	}

	public class Transform : Component
	{
		internal Transform mParent;
		internal List<Transform> mChildren = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent
		{
			get { return mParent; }
			set
			{
				Vector3 p = position;
				if (mParent != null) mParent.mChildren.Remove(this);
				mParent = value;
				if (value != null) value.mChildren.Add(this);
				// Only the world position is restored after reparenting, so world rotation and
				// scale change to follow the new parent, unlike Unity's parent setter, which keeps
				// position, rotation and scale.
				position = p;
			}
		}

		public Vector3 lossyScale { get { return mParent == null ? localScale : Vector3.Scale(mParent.lossyScale, localScale); } }

		public Vector3 position
		{
			get { return mParent == null ? localPosition : mParent.position + mParent.rotation * Vector3.Scale(mParent.lossyScale, localPosition); }
			set
			{
				if (mParent == null) { localPosition = value; return; }
				Vector3 s = mParent.lossyScale, p = Quaternion.Inverse(mParent.rotation) * (value - mParent.position);
				localPosition = new Vector3(p.x / s.x, p.y / s.y, p.z / s.z);
			}
		}

		public Quaternion rotation
		{
			get { return mParent == null ? localRotation : mParent.rotation * localRotation; }
			set { localRotation = mParent == null ? value : Quaternion.Inverse(mParent.rotation) * value; }
		}

		public Vector3 up { get { return rotation * Vector3.up; } set { rotation = Quaternion.FromToRotation(Vector3.up, value); } }

		public void Rotate(Vector3 _euler) { localRotation = localRotation * Quaternion.Euler(_euler); }
		public void Translate(Vector3 _v) { position = position + rotation * _v; }
		public int GetChildCount() { return mChildren.Count; }
		public Transform GetChild(int _i) { return mChildren[_i]; }
	}
}
