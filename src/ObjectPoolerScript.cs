/*
 * Reuses copies of one prefab. Start creates pooledAmount inactive copies, and GetPooledObject
 * returns the first copy not active in the hierarchy, adds a new one when none is free and
 * willGrow is set, and otherwise returns null.
 */
using UnityEngine;
using System.Collections.Generic;

public class ObjectPoolerScript : MonoBehaviour {

	[HideInInspector]
	public ObjectPoolerScript current;
	public GameObject pooledObject;
	public int pooledAmount = 10;
	public bool willGrow = true;

	List<GameObject> pooledObjects;

	void Awake() {
		current = this;
	}

	// Use this for initialization
	void Start () {
		pooledObjects = new List<GameObject>();
		for(int i = 0; i < pooledAmount; i++) {
			GameObject obj = (GameObject)Instantiate(pooledObject);
			obj.SetActive(false);
			pooledObjects.Add(obj);
		}
	}

	/// <summary>
	/// Callers activate the returned object themselves, and the list exists only after Start has
	/// run.
	/// </summary>
	public GameObject GetPooledObject() {
		for(int i = 0; i < pooledObjects.Count; i++) {
			if(!pooledObjects[i].activeInHierarchy) {
				return pooledObjects[i];
			}
		}

		if(willGrow) {
			GameObject obj = (GameObject)Instantiate(pooledObject);
			pooledObjects.Add(obj);
			return obj;
		}
		return null;
	}


}
