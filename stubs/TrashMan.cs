/*
 * Replaces the TrashMan object-pool script library: a recycle bin per prefab with preallocated,
 * inactive copies kept under the TrashMan object; despawn returns an object that a bin owns to it,
 * and destroys any other.
 */
using System.Collections.Generic;
using UnityEngine;

public class TrashMan : MonoBehaviour
{
	static TrashMan instance;
	static readonly Dictionary<GameObject, TrashManRecycleBin> bins = new Dictionary<GameObject, TrashManRecycleBin>();
	static readonly Dictionary<GameObject, TrashManRecycleBin> owners = new Dictionary<GameObject, TrashManRecycleBin>();

	void Awake()
	{
		instance = this;
	}

	public static TrashManRecycleBin recycleBinForGameObject(GameObject go)
	{
		TrashManRecycleBin bin;
		return bins.TryGetValue(go, out bin) ? bin : null;
	}

	public static void manageRecycleBin(TrashManRecycleBin recycleBin)
	{
		bins[recycleBin.prefab] = recycleBin;
		for (int i = 0; i < recycleBin.instancesToPreallocate; i++)
		{
			GameObject copy = (GameObject)Instantiate(recycleBin.prefab);
			owners[copy] = recycleBin;
			Store(copy, recycleBin);
		}
	}

	public static void despawn(GameObject go)
	{
		TrashManRecycleBin bin;
		if (owners.TryGetValue(go, out bin)) Store(go, bin);
		else Destroy(go);
	}

	static void Store(GameObject go, TrashManRecycleBin bin)
	{
		go.SetActive(false);
		if (instance != null) go.transform.parent = instance.transform;
		if (!bin.pool.Contains(go)) bin.pool.Add(go);
	}
}

public class TrashManRecycleBin
{
	public GameObject prefab;
	public int instancesToPreallocate = 1;
	public bool persistBetweenScenes;
	public int cullInterval = 10;
	public int instancesToMaintainInPool = 5;
	public bool cullExcessPrefabs;
	internal readonly List<GameObject> pool = new List<GameObject>();
}
