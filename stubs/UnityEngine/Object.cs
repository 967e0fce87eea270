// Stand-in for the engine's scene objects: Object, GameObject, Component, Transform and
// MonoBehaviour, with the hierarchy, components, activation, destruction and copying that the
// scripts use. Messages go through Engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		string objectName;
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		public static bool operator == (Object a, Object b) {
			bool aGone = (object)a == null || a.destroyed;
			bool bGone = (object)b == null || b.destroyed;
			return aGone || bGone ? aGone && bGone : ReferenceEquals(a, b);
		}

		public static bool operator != (Object a, Object b) { return !(a == b); }
		public static implicit operator bool (Object o) { return o != null; }

		public override bool Equals (object other) { return other is Object && this == (Object)other; }
		public override int GetHashCode () { return base.GetHashCode(); }

		/// <summary>
		/// The object goes at the end of the frame.
		/// </summary>
		public static void Destroy (Object obj) {
			if (obj) Engine.destroyQueue.Add(obj);
		}

		/// <summary>
		/// Copies the object with its children and components; references inside the copy point at
		/// the copy, others stay.
		/// </summary>
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			// Unity can also clone a component: it copies the component's object and returns the
			// copied component. Here only a GameObject works. Any other Object leaves source null,
			// and Copy throws.
			GameObject source = original as GameObject;
			var copies = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			bool wasBuilding = Engine.building;
			Engine.building = true;
			GameObject copy = Copy(source, copies);
			foreach (KeyValuePair<Object, Object> pair in copies) {
				if (pair.Key is Component && !(pair.Key is Transform)) CopyFields(pair.Key, pair.Value, copies);
			}
			Engine.building = wasBuilding;
			copy.name = source.name + "(Clone)";
			copy.transform.localPosition = position;
			copy.transform.localRotation = rotation;
			if (!wasBuilding && copy.activeSelf) Engine.Activate(copy);
			return copy;
		}

		static GameObject Copy (GameObject source, Dictionary<Object, Object> copies) {
			GameObject copy = new GameObject(source.name);
			copy.active = source.active;
			copy.tag = source.tag;
			copies[source] = copy;
			copies[source.transform] = copy.transform;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			copy.transform.localScale = source.transform.localScale;
			foreach (Component component in source.components) {
				if (!(component is Transform)) copies[component] = copy.AddComponent(component.GetType());
			}
			foreach (Transform child in source.transform) {
				Copy(child.gameObject, copies).transform.SetParent(copy.transform);
			}
			return copy;
		}

		/// <summary>
		/// Only public instance fields are copied, declared on the type or on its bases down to
		/// MonoBehaviour or Component. Unity also copies private fields marked SerializeField and
		/// gives a List field its own copy. Here a List stays shared between the original and the
		/// copy, and public fields Unity cannot serialize are copied too.
		/// </summary>
		static void CopyFields (Object source, Object copy, Dictionary<Object, Object> copies) {
			for (Type type = source.GetType(); type != typeof(MonoBehaviour) && type != typeof(Component); type = type.BaseType) {
				foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly)) {
					field.SetValue(copy, Remap(field.GetValue(source), copies));
				}
			}
		}

		static object Remap (object value, Dictionary<Object, Object> copies) {
			Object obj = value as Object;
			if ((object)obj != null && copies.ContainsKey(obj)) return copies[obj];
			Array array = value as Array;
			if (array == null) return value;
			Array copy = (Array)array.Clone();
			for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), copies), i);
			return copy;
		}
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute {
		internal Type type;

		public RequireComponent (Type type) { this.type = type; }
	}

	public sealed class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true;
		public string tag = "Untagged";

		public GameObject (string name) {
			this.name = name;
			components.Add(new Transform { owner = this });
			Engine.objects.Add(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy {
			get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value) {
			if (active == value) return;
			bool was = activeInHierarchy;
			active = value;
			if (was && !activeInHierarchy) Engine.Deactivate(this);
			else if (!was && activeInHierarchy) Engine.Activate(this);
		}

		public T GetComponent<T> () where T : class {
			foreach (Component component in components) {
				if (component is T) return component as T;
			}
			return null;
		}

		public T AddComponent<T> () where T : Component {
			return (T)AddComponent(typeof(T));
		}

		internal Component AddComponent (Type type) {
			foreach (RequireComponent required in type.GetCustomAttributes<RequireComponent>(true)) {
				if (components.Find(c => required.type.IsInstanceOfType(c)) == null) AddComponent(required.type);
			}
			Component component = (Component)Activator.CreateInstance(type, true);
			component.owner = this;
			components.Add(component);
			if (!Engine.building && activeInHierarchy) Engine.Enable(component);
			return component;
		}

		/// <summary>
		/// Calls the method on every component that has it; the value is dropped where the method
		/// takes none.
		/// </summary>
		public void SendMessage (string methodName, object value = null) {
			// With no component that has the method, Unity logs an error, because its default
			// option requires a receiver. This stub does nothing then.
			foreach (Component component in components.ToArray()) Engine.Send(component, methodName, value);
		}

		/// <summary>
		/// A name, or a path of names such as "/Root/Child"; only active objects are found.
		/// </summary>
		public static GameObject Find (string name) {
			string[] path = name.TrimStart('/').Split('/');
			foreach (GameObject go in Engine.objects.ToArray()) {
				if (go.activeInHierarchy && go.Matches(path, name.StartsWith("/"))) return go;
			}
			return null;
		}

		bool Matches (string[] path, bool fromRoot) {
			Transform node = transform;
			for (int i = path.Length - 1; i >= 0; i--, node = node.parent) {
				if (node == null || node.name != path[i]) return false;
			}
			return !fromRoot || node == null;
		}
	}

	public class Component : Object {
		internal GameObject owner;
		internal bool awoken, enabled, started;

		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }
		public override string name { get { return owner.name; } set { owner.name = value; } }

		public T GetComponent<T> () where T : class { return owner.GetComponent<T>(); }
	}

	public class MonoBehaviour : Component {
		/// <summary>
		/// Runs the routine to its first yield at once; it stops when the object is deactivated or
		/// destroyed.
		/// </summary>
		public void StartCoroutine (IEnumerator routine) { Engine.StartRoutine(this, routine); }

		public void SendMessage (string methodName) { owner.SendMessage(methodName); }
		public void SendMessage (string methodName, object value) { owner.SendMessage(methodName, value); }
	}

	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public class Transform : Component, IEnumerable {
		Transform parentTransform;
		Quaternion rotationValue = Quaternion.identity;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Quaternion localRotation {
			get { return rotationValue; }
			set {
				float length = (float)Math.Sqrt(value.x * value.x + value.y * value.y + value.z * value.z + value.w * value.w);
				rotationValue = new Quaternion(value.x / length, value.y / length, value.z / length, value.w / length);
			}
		}

		public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } }

		/// <summary>
		/// Setting the parent keeps the world position and rotation.
		/// </summary>
		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 p = position;
				Quaternion r = rotation;
				SetParent(value);
				position = p;
				rotation = r;
			}
		}

		internal void SetParent (Transform value) {
			if (parentTransform != null) parentTransform.children.Remove(this);
			parentTransform = value;
			if (value != null) value.children.Add(this);
		}

		public Vector3 position {
			get { return parentTransform == null ? localPosition : parentTransform.TransformPoint(localPosition); }
			set { localPosition = parentTransform == null ? value : parentTransform.InverseTransformPoint(value); }
		}

		public Quaternion rotation {
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}

		internal Vector3 lossyScale {
			get { return parentTransform == null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale); }
		}

		internal Vector3 TransformPoint (Vector3 point) {
			Vector3 p = localRotation * Vector3.Scale(localScale, point) + localPosition;
			return parentTransform == null ? p : parentTransform.TransformPoint(p);
		}

		Vector3 InverseTransformPoint (Vector3 point) {
			Vector3 p = parentTransform == null ? point : parentTransform.InverseTransformPoint(point);
			p = Quaternion.Inverse(localRotation) * (p - localPosition);
			return new Vector3(Divide(p.x, localScale.x), Divide(p.y, localScale.y), Divide(p.z, localScale.z));
		}

		static float Divide (float a, float b) { return b == 0 ? 0 : a / b; }

		/// <summary>
		/// A path of child names such as "Rope/Anchor"; inactive children are found too.
		/// </summary>
		public Transform Find (string path) {
			Transform node = this;
			foreach (string part in path.Split('/')) {
				node = node.children.Find(child => child.name == part);
				if (node == null) return null;
			}
			return node;
		}

		public IEnumerator GetEnumerator () { return children.ToArray().GetEnumerator(); }
	}
}
