/*
 * Gives a component type one lazily obtained instance. The first read of mInstance searches the
 * scene and keeps a single match. Otherwise it creates a new object carrying T that survives scene
 * loads.
 */
using UnityEngine;

public class Singleton<T> : MonoBehaviour where T : Singleton<T> {

	private static T _mInstance;

	protected static Singleton<T> mInstance
	{
		get
		{		
			// Unity's bool test also treats a destroyed instance as missing, so the lookup runs
			// again.
			if (!_mInstance)
			{
				T[] objs = FindSceneObjectsOfType(typeof (T)) as T[];
				if (objs.Length!=0)
				{
					if (objs.Length == 1)
					{
						_mInstance= objs[0];
						_mInstance.gameObject.name = typeof(T).Name;
						return _mInstance;
					}
					else
					{
						Debug.LogError("You have more than one " + typeof(T).Name + " in the scene. You only need 1, it's a singleton!");

						// With duplicates, every copy is destroyed and a fresh one is created
						// below.
						foreach (T obj in objs)
						{
							Destroy(obj.gameObject);
						}
					}
				}
				var obj_h = new GameObject(typeof(T).Name, typeof(T));
				_mInstance=obj_h.GetComponent<T>();
				DontDestroyOnLoad(obj_h);
			}
			return _mInstance;
		}
        set
        {
            _mInstance = value as T;
        }

    }
}
