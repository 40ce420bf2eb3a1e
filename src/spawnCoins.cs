/*
 * Creates ten copies of the coinRigid prefab at this object's position, each with a random
 * rotation. Five appear when spawnthem is called and five more 0.4 seconds later.
 */
using UnityEngine;

public class spawnCoins : MonoBehaviour {
	public GameObject coinRigid;

	public void spawnthem(){
		Instantiate (coinRigid, transform.position, Random.rotation);
		Instantiate (coinRigid, transform.position, Random.rotation);
		Instantiate (coinRigid, transform.position, Random.rotation);
		Instantiate (coinRigid, transform.position, Random.rotation);
		Instantiate (coinRigid, transform.position, Random.rotation);
		// Invoke finds the method by name, so renaming spawnmore silently stops the second burst.
		Invoke ("spawnmore", 0.4f);
		}

	public void spawnmore(){
		Instantiate (coinRigid, transform.position, Random.rotation);
		Instantiate (coinRigid, transform.position, Random.rotation);
		Instantiate (coinRigid, transform.position, Random.rotation);
		Instantiate (coinRigid, transform.position, Random.rotation);
		Instantiate (coinRigid, transform.position, Random.rotation);
	}
}
