// Engine stand-in: Object, GameObject, Component, Behaviour and Transform, the scene tree the
// game builds, with Unity's rule that a destroyed object equals null and tests false, and blank
// placeholders (prefabs and art) that supply a missing child or component when asked for one.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		public string name
		{
			get { return this is Component ? ((Component)this).gameObject.name : objectName; }
			set { if (this is Component) ((Component)this).gameObject.name = value; else objectName = value; }
		}
		internal bool destroyed;

		public static implicit operator bool(Object o) { return !IsNull(o); }
		public static bool operator ==(Object a, Object b)
		{
			bool an = IsNull(a), bn = IsNull(b);
			return an || bn ? an && bn : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return this == o as Object; }
		public override int GetHashCode() { return base.GetHashCode(); }
		static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }

		public static void Destroy(Object o) { if (o) Player.destroyQueue.Add(o); }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = (GameObject)Instantiate(original);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		public static Object Instantiate(Object original)
		{
			if (!original) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<object, object>();
			GameObject copy = source.CloneTree(null, map);
			foreach (var pair in map)
				if (pair.Key is Component) ((Component)pair.Value).RemapFields(pair.Key, map);
			copy.name = source.name + "(Clone)";
			Player.AddRoot(copy);
			copy.AwakeTree();
			return copy;
		}

		public static void DontDestroyOnLoad(Object o)
		{
			GameObject go = o as GameObject ?? ((Component)o).gameObject;
			go.transform.root.gameObject.keepOnLoad = true;
		}

		public override string ToString() { return name; }
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelfFlag = true;
		internal bool keepOnLoad;
		/// <summary>A blank placeholder for an engine asset: missing children and components are made on request.</summary>
		public bool placeholder;
		/// <summary>
		/// Any string is accepted as a tag here, while Unity throws when a tag not defined in the
		/// project is set or searched for.
		/// </summary>
		public string tag = "Untagged";
		/// <summary>Layer 2 is Unity's "Ignore Raycast".</summary>
		public int layer;

		public GameObject(string name)
		{
			this.name = name;
			AddComponentNoAwake(typeof(Transform));
			Player.AddRoot(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return activeSelfFlag; } }
		public bool activeInHierarchy
		{
			get { return activeSelfFlag && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			bool was = activeInHierarchy;
			activeSelfFlag = value;
			// Only Awake runs on activation. Unity also calls OnEnable, and OnDisable on
			// deactivation, which this stub never does.
			if (!was && activeInHierarchy) AwakeTree();
		}

		public bool CompareTag(string t) { return tag == t; }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }

		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }

		public Component GetComponent(Type type)
		{
			Component c = components.FirstOrDefault(x => type.IsInstanceOfType(x) && !ReferenceEquals(x, null) && !x.destroyed);
			if (c == null && placeholder && !type.IsAbstract) c = AddComponent(type);
			return c;
		}

		/// <summary>By type name, the type's own or a base type's, as Unity finds it.</summary>
		public Component GetComponent(string type)
		{
			Component c = components.FirstOrDefault(x => !x.destroyed && TypeNames(x.GetType()).Contains(type));
			if (c == null && placeholder) { Type t = Player.FindType(type); if (t != null) c = AddComponent(t); }
			return c;
		}

		static IEnumerable<string> TypeNames(Type t)
		{
			for (; t != null; t = t.BaseType) yield return t.Name;
		}

		public T[] GetComponents<T>() where T : Component
		{
			return components.OfType<T>().Where(c => !c.destroyed).ToArray();
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			Component c = AddComponentNoAwake(type);
			if (!Player.loading && activeInHierarchy && c is MonoBehaviour) ((MonoBehaviour)c).DoAwake();
			return c;
		}

		internal Component AddComponentNoAwake(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public static GameObject Find(string name)
		{
			// The name is compared whole, so a path such as Panel/Btn finds nothing here, unlike
			// Unity's Find, which follows paths.
			return Player.AllObjects().FirstOrDefault(g => g.name == name && g.activeInHierarchy);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Player.AllObjects().Where(g => g.tag == tag && g.activeInHierarchy).ToArray();
		}

		public void SendMessage(string methodName) { SendMessage(methodName, null); }

		/// <summary>Calls the method on every script of this object, public or not; an IEnumerator
		/// method is started as a coroutine, as Unity does.</summary>
		public void SendMessage(string methodName, object value)
		{
			bool received = false;
			foreach (MonoBehaviour mb in components.OfType<MonoBehaviour>().ToList())
			{
				var method = Player.FindMethod(mb.GetType(), methodName, value);
				if (method == null) continue;
				received = true;
				object[] args = method.GetParameters().Length == 0 ? new object[0] : new[] { value };
				object result = Player.Invoke(mb, method, args);
				if (result is System.Collections.IEnumerator) mb.StartCoroutine((System.Collections.IEnumerator)result);
			}
			if (!received) Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		internal GameObject CloneTree(Transform parent, Dictionary<object, object> map)
		{
			var copy = new GameObject(name) { activeSelfFlag = activeSelfFlag, placeholder = placeholder, tag = tag, layer = layer };
			map[this] = copy;
			map[transform] = copy.transform;
			Transform t = transform, ct = copy.transform;
			ct.localPosition = t.localPosition; ct.localRotation = t.localRotation; ct.localScale = t.localScale;
			foreach (Component c in components.Skip(1))
			{
				Component cc = copy.AddComponentNoAwake(c.GetType());
				map[c] = cc;
			}
			if (parent != null) ct.SetParentKeepLocal(parent);
			foreach (Transform child in t.children.ToList()) child.gameObject.CloneTree(ct, map);
			return copy;
		}

		internal void AwakeTree()
		{
			if (!activeInHierarchy) return;
			foreach (MonoBehaviour mb in components.OfType<MonoBehaviour>().ToList()) mb.DoAwake();
			foreach (Transform child in transform.children.ToList()) child.gameObject.AwakeTree();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Collider collider { get { return gameObject.collider; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public Component GetComponent(string type) { return gameObject.GetComponent(type); }
		public bool CompareTag(string t) { return gameObject.CompareTag(t); }
		public void SendMessage(string methodName, object value) { gameObject.SendMessage(methodName, value); }

		// Copies the original's fields; references into the copied tree point at the copies.
		internal void RemapFields(object original, Dictionary<object, object> map)
		{
			for (Type t = GetType(); t != typeof(Component) && t != null; t = t.BaseType)
				foreach (var f in t.GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly))
				{
					if (t == typeof(Transform) || t == typeof(MonoBehaviour)) continue;
					object v = f.GetValue(original);
					object mapped;
					// Every instance field is copied, including private and non-serialized ones,
					// and a list or array not in the map is shared with the original. Unity's
					// Instantiate copies only serialized data, into new lists and arrays.
					f.SetValue(this, v != null && map.TryGetValue(v, out mapped) ? mapped : v);
				}
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public sealed class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentT;
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent
		{
			get { return parentT; }
			set
			{
				Vector3 p = position; Quaternion r = rotation; Vector3 s = lossyScale;
				SetParentKeepLocal(value);
				position = p; rotation = r;
				Vector3 ps = parentT == null ? Vector3.one : parentT.lossyScale;
				localScale = new Vector3(Div(s.x, ps.x), Div(s.y, ps.y), Div(s.z, ps.z));
			}
		}

		static float Div(float a, float b) { return b == 0 ? a : a / b; }

		internal void SetParentKeepLocal(Transform value)
		{
			if (parentT != null) parentT.children.Remove(this); else Player.roots.Remove(gameObject);
			parentT = value;
			if (value != null) value.children.Add(this); else Player.AddRoot(gameObject);
		}

		public Transform root { get { return parentT == null ? this : parentT.root; } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }

		public Vector3 lossyScale
		{
			get { return parentT == null ? localScale : Vector3.Scale(parentT.lossyScale, localScale); }
		}

		public Vector3 position
		{
			get { return parentT == null ? localPosition : parentT.position + parentT.rotation * Vector3.Scale(parentT.lossyScale, localPosition); }
			set
			{
				if (parentT == null) { localPosition = value; return; }
				Vector3 d = Quaternion.Inverse(parentT.rotation) * (value - parentT.position);
				Vector3 s = parentT.lossyScale;
				localPosition = new Vector3(Div(d.x, s.x), Div(d.y, s.y), Div(d.z, s.z));
			}
		}

		public Quaternion rotation
		{
			get { return parentT == null ? localRotation : parentT.rotation * localRotation; }
			set { localRotation = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * value; }
		}

		public Vector3 eulerAngles
		{
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value); }
		}

		public void Rotate(float x, float y, float z) { localRotation = localRotation * Quaternion.Euler(x, y, z); }

		/// <summary>A direct child by name, or a path of names split by '/'.</summary>
		public Transform FindChild(string name)
		{
			Transform t = this;
			foreach (string part in name.Split('/'))
			{
				Transform next = t.children.FirstOrDefault(c => c.gameObject.name == part && !c.gameObject.destroyed);
				if (next == null && t.gameObject.placeholder) next = Player.Placeholder(part, t).transform;
				if (next == null) return null;
				t = next;
			}
			return t;
		}

		public Transform Find(string name) { return FindChild(name); }
	}
}
