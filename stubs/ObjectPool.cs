// Stand-in for the object-pool script: CreatePool, Spawn and Recycle as extension methods on a
// template's component.
using System.Collections.Generic;
using UnityEngine;

public static class ObjectPoolExtensions
{
	static Dictionary<GameObject, List<GameObject>> pools = new Dictionary<GameObject, List<GameObject>>();
	static Dictionary<GameObject, GameObject> spawned = new Dictionary<GameObject, GameObject>();

	internal static void Reset()
	{
		pools.Clear();
		spawned.Clear();
	}

	/// <summary>Makes a pool for the template; a second call keeps the pool there is.</summary>
	public static void CreatePool<T>(this T prefab) where T : Component
	{
		if (!pools.ContainsKey(prefab.gameObject)) pools[prefab.gameObject] = new List<GameObject>();
	}

	/// <summary>
	/// Reuses a recycled instance (skipping destroyed ones) or makes a new one, places it at the
	/// world position, unparented and active, and returns its component.
	/// </summary>
	public static T Spawn<T>(this T prefab, Vector3 position) where T : Component
	{
		GameObject template = prefab.gameObject, instance = null;
		if (pools.TryGetValue(template, out List<GameObject> pool))
		{
			while (pool.Count > 0 && instance == null)
			{
				instance = pool[pool.Count - 1];
				pool.RemoveAt(pool.Count - 1);
			}
		}
		if (instance == null) instance = ((T)Object.Instantiate(prefab, position, Quaternion.identity)).gameObject;
		else
		{
			instance.transform.parent = null;
			instance.transform.position = position;
			instance.transform.rotation = Quaternion.identity;
		}
		if (pool != null) spawned[instance] = template;
		instance.SetActive(true);
		return instance.GetComponent<T>();
	}

	/// <summary>Puts the object back in its pool, inactive; one that no pool spawned is destroyed.</summary>
	public static void Recycle<T>(this T obj) where T : Component
	{
		GameObject instance = obj.gameObject;
		if (spawned.TryGetValue(instance, out GameObject template))
		{
			spawned.Remove(instance);
			instance.transform.parent = null;
			instance.SetActive(false);
			pools[template].Add(instance);
		}
		else Object.Destroy(instance);
	}
}
