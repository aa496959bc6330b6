/*
 * Keeps itself 10 units under the lava object and destroys anything that collides with it.
 */
using UnityEngine;

public class destructor : MonoBehaviour {

	public GameObject lava;

	void Update () {
		transform.position=lava.transform.position+new Vector3(0,-10f,0);
	}

	void OnCollisionEnter2D(Collision2D col){
		Destroy(col.gameObject);
	}

}
