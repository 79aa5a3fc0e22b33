/*
 * Spawns a random prefab from items every 0.8 s in one of three lanes, at x 0, 2.5 or -2.5,
 * keeping the spawner's own y and z.
 */
using UnityEngine;
using System.Collections;

public class ItemSpawner : MonoBehaviour {
	public GameObject[] items;
	void Start () {
		StartCoroutine (CollectableSpawnerE ());
	}

	void Update () {
		if(Input.GetKeyDown(KeyCode.A))
			SpawnPosition1();
	}

	IEnumerator CollectableSpawnerE(){
		while (true) {
			// Integer Range excludes 3, so lane is 0, 1 or 2 and one branch always runs.
			int lane = Random.Range(0,3);
			if(lane == 0)
				SpawnPosition1();
			else if(lane == 1)
				SpawnPosition2();
			else if(lane == 2)
				SpawnPosition3();
			yield return new WaitForSeconds (0.8f);
		}
	}

	private void SpawnPosition1(){
		// items must hold at least one prefab, because an empty array makes index 0 out of range.
		Instantiate(items[Random.Range(0,items.Length)].gameObject, new Vector3(0,transform.position.y,transform.position.z), Quaternion.identity);
	}
	
	private void SpawnPosition2(){
		Instantiate(items[Random.Range(0,items.Length)].gameObject, new Vector3(2.5f,transform.position.y,transform.position.z), Quaternion.identity);
	}

	private void SpawnPosition3(){
		Instantiate(items[Random.Range(0,items.Length)].gameObject, new Vector3(-2.5f,transform.position.y,transform.position.z), Quaternion.identity);
	}
}
