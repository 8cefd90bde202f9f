/*
 * Every frame, each listed object moves along z at speed units per second. When something named
 * colName hits this object, that collider's parent is moved back to the spawn point so it can
 * travel again.
 */
using UnityEngine;
using System;

[Serializable()]
public class ObjectMovement : MonoBehaviour {
	
	public GameObject[] objectsArr;
	public GameObject spawnPoint;
	public float speed = 0;
	public string colName;
	
	public virtual void Start () {
	}
	
	public virtual void Update () {
		for (int i = 0; i < objectsArr.Length; i = i + 1) {
			Vector3 position = objectsArr[i].transform.position;
			position.z = objectsArr[i].transform.position.z + Time.deltaTime * speed;
			objectsArr[i].transform.position = position;
		}
	}
	
	public virtual void moveObject (GameObject hit) {
		hit = hit.transform.parent.gameObject;
		hit.transform.position = spawnPoint.transform.position;
		Debug.Log("objectsMoved");
	}
	
	public virtual void OnCollisionEnter (Collision theCollision) {
		if (theCollision.gameObject.name == colName) moveObject(theCollision.gameObject);
	}
}
