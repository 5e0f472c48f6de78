/*
 * Base class that gives each MonoBehaviour subclass T one shared instance. Instance looks for an
 * existing T in the scene, keeps the first and destroys the rest. If none exists, it creates a
 * GameObject named after the type. Awake claims the slot if it is empty, keeps the owner across
 * scene loads and destroys any other copy. OnDestroy clears the slot only when the owner is
 * destroyed.
 */
using UnityEngine;

namespace SollaRix
{
	public abstract class MonoSingleton<T> : MonoBehaviour
		where T : MonoBehaviour
	{
		private static T _instance;

		public static T Instance
		{
			get
			{
				// Unity's overloaded null check also treats a destroyed instance as missing, so
				// the lookup runs again in that case.
				if (_instance == null)
				{
					var objType = typeof(T);
					var objects = FindObjectsOfType<T>();
					if (objects.Length > 0)
					{
						_instance = objects[0];
						if (objects.Length > 1)
						{
							Debug.LogWarning("There is more than one instance of Singleton of type \"" + objType +
								"\". Keeping the first. Destroying the others.");
							for (var i = 1; i < objects.Length; i++)
							{
								DestroyImmediate(objects[i].gameObject);
							}
						}
						else
						{
							Debug.Log("Found instance of Singleton of type \"" + objType + "\".");
						}
						return _instance;
					}
					Debug.Log("Creating instance of Singleton of type \"" + objType + "\".");
					// AddComponent runs T's Awake right away; it finds the slot empty, claims it,
					// and this assignment then stores the same object.
					_instance = new GameObject {name = objType.Name}.AddComponent<T>();
				}
				return _instance;
			}
		}

		/// <summary>
		/// Compares references directly instead of using Unity's overloaded equality.
		/// </summary>
		protected bool IsInstance { get { return ReferenceEquals(_instance, this); } }

		protected virtual void Awake()
		{
			if (_instance == null)
			{
				_instance = this as T;
			}
			if (IsInstance)
			{
				DontDestroyOnLoad(gameObject);
			}
			else
			{
				DestroyImmediate(gameObject);
			}
		}

		protected virtual void OnDestroy()
		{
			if (IsInstance)
			{
				_instance = null;
			}
		}
	}
}
