using UnityEngine;
using System;

[Serializable()]
public class RandomObjects : MonoBehaviour {
	
	public GameObject[] objectPrefabs;
	public GameObject parentObject;
	public float yPos;
	public float nextZPos = 0;
	public int startBuffer = 10;
	public GameObject spawnPoint = null;
	public int previousSize = 0;
	public GameObject lastObject = null;
	public float previousPos = 0;
	public float previousZPos = 0;
	public bool spawnObjectsBool = true;
	public GameObject tutorialObjectSpawn;//tutorial object manually spawns once
	public GameObject tutorialObject;
	public int lastUpdate = 0;
	
	public virtual void Start () {
		placeTutorialObject();//manaually set from tutorialObjectSpawn position
		for (int i = 0; i < startBuffer; i++) placeRandomObjects();
	}
	
	public virtual void placeTutorialObject () {
		GameObject build = (GameObject)GameObject.Instantiate(tutorialObject, tutorialObjectSpawn.transform.position, Quaternion.identity);
		objectProperties properties = (objectProperties) build.GetComponent("objectProperties");
		nextZPos = properties.getZSize();
		// Each object is pushed past the previous one by the previous and new z sizes, e.g. a
		// previous position of 10 with sizes 4 and 6 puts the new one at 20.
		float newZ = previousPos + nextZPos + previousZPos;//add back the part of next platform pushing into the most recent platform before setting next z pos.
		Vector3 position = build.transform.position;
		position.z = newZ;
		build.transform.position = position;
		previousSize = (int) properties.getZSize();
		lastObject = build;
		previousZPos = nextZPos;
		previousPos = build.transform.position.z;
		// Parenting after positioning keeps the world position that was just set, so the object
		// then moves with the parent.
		build.transform.parent = parentObject.transform;//only call when you know position of build
	}
	
	public virtual void placeRandomObjects () {
		GameObject build = (GameObject) GameObject.Instantiate(getRandomPrefab(), new Vector3(getRandomXPos(), yPos, 0), Quaternion.identity);
		objectProperties properties = (objectProperties) build.GetComponent("objectProperties");
		nextZPos = properties.getZSize();
		float newZ = previousPos + nextZPos + previousZPos;//add back the part of next platform pushing into the most recent platform before setting next z pos.
		Vector3 position = build.transform.position;
		position.z = newZ;
		build.transform.position = position;
		previousSize = (int) properties.getZSize();
		lastObject = build;
		previousZPos = nextZPos;
		previousPos = build.transform.position.z;
		build.transform.parent = parentObject.transform;//only call when you know position of build
	}
	
	public virtual int getRandomZPos () { 
		return 5;
	}
	
	public virtual int getRandomXPos () {
		// Range with ints excludes the maximum, so the lane is -1, 0 or 1, giving an x of -3, 0 or
		// 3.
		int randomNum = UnityEngine.Random.Range(-1,2);
		return (randomNum * 3);
	}
	
	public virtual GameObject getRandomPrefab () {
		// An empty objectPrefabs array throws here.
		int randomNum = UnityEngine.Random.Range(0, objectPrefabs.Length);
		return objectPrefabs[randomNum];
	}
	
	public virtual int getRandomTime () {//depricated
		return 3;
	}
	
	public virtual void setPlaceObjectBool (bool val) {
		spawnObjectsBool = val;
	}
	
	public virtual void Update () {
		if (spawnObjectsBool) {
			if (!((Time.time - lastUpdate) < 0.9f)) {
				lastUpdate = (int) Time.time;
			}
		}
		else {//time to end round
			GameObject mainController = GameObject.FindWithTag("MainScriptController");//used becuause start scene does not have random objects, might want to fix this to not use main controller
			PlatformMovement movement = (PlatformMovement) mainController.GetComponent("PlatformMovement");
			movement.setSpeed(0);
			resetPositions();
			spawnObjectsBool = true;
			//reset values
			Score score = (Score) mainController.GetComponent("Score");
			score.reset();
			GameObject pl =  GameObject.FindWithTag("Player"); 
			CharacterMovement character = (CharacterMovement) pl.GetComponent("CharacterMovement");
			character.reset();
			Balance balanceController = (Balance) pl.GetComponent("Balance");
			balanceController.reset();
			//Destroy existing bulden
			destroyCurrentObjects();
			// resetPositions has to run before this so the new chain starts at z 0 instead of
			// extending the old one.
			Start();
			movement.resume();
		}
	}
	
	public virtual void resetPositions () {
		Vector3 position = GameObject.FindWithTag("Base").transform.position;
		position.z = 0;
		GameObject.FindWithTag("Base").transform.position = position;
		previousPos = 0;
		previousZPos = 0;
	}
	
	public virtual void destroyCurrentObjects () {
		foreach (Transform child in parentObject.transform) {
			Destroy(child.gameObject);
		}
	}
}
