// Stand-in for the Unity engine: the base of everything in a scene, with Instantiate and Destroy.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objectName;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		public override string ToString()
		{
			return name + " (" + GetType().FullName + ")";
		}

		/// <summary>
		/// Copies the original's whole GameObject, children and components included. References that
		/// pointed inside the copied hierarchy point at the copy; all others stay.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
			GameObject copy = Copy(source, copies);
			copy.name = source.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (Object made in copies.Values)
			{
				if (made is Component && !(made is Transform))
				{
					Remap(made, copies);
				}
			}
			return copies[original];
		}

		static GameObject Copy(GameObject source, Dictionary<Object, Object> copies)
		{
			GameObject copy = new GameObject(source.name);
			copy.layer = source.layer;
			copies[source] = copy;
			copies[source.transform] = copy.transform;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			foreach (Component component in source.components)
			{
				if (!(component is Transform))
				{
					Component clone = (Component)component.MemberwiseClone();
					clone.gameObject = copy;
					copy.components.Add(clone);
					copies[component] = clone;
				}
			}
			foreach (Transform child in source.transform.children)
			{
				Copy(child.gameObject, copies).transform.Attach(copy.transform);
			}
			return copy;
		}

		// Fields are copied as they stand; each array gets its own copy, as serialisation gives it.
		static void Remap(Object made, Dictionary<Object, Object> copies)
		{
			for (Type type = made.GetType(); type != typeof(Component); type = type.BaseType)
			{
				foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object value = field.GetValue(made);
					Array array = value as Array;
					if (array != null)
					{
						array = (Array)array.Clone();
						for (int i = 0; i < array.Length; i++)
						{
							array.SetValue(Mapped(array.GetValue(i), copies), i);
						}
						field.SetValue(made, array);
					}
					else
					{
						field.SetValue(made, Mapped(value, copies));
					}
				}
			}
		}

		static object Mapped(object value, Dictionary<Object, Object> copies)
		{
			Object copy;
			return value is Object && copies.TryGetValue((Object)value, out copy) ? copy : value;
		}

		/// <summary>Takes a GameObject and its children out of the scene.</summary>
		public static void Destroy(Object obj)
		{
			GameObject gameObject = (GameObject)obj;
			gameObject.transform.Attach(null);
			gameObject.MarkDestroyed();
		}
	}
}
