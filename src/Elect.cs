/*
 * Every two seconds flips a flag and applies it to this object's collider and sprite together; the
 * first flip, after two seconds, enables both.
 */
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine;
public class Elect:MonoBehaviour {
	Collider2D coll;
	SpriteRenderer Spri;
	bool activo;
	float tiempo=2;
	void Start(){
		coll=gameObject.GetComponent<Collider2D>();
		Spri=gameObject.GetComponent<SpriteRenderer>();
	}

	// Update is called once per frame
	void Update () {
		tiempo-=Time.deltaTime;
		if(tiempo<0){
			activo=!activo;
			tiempo=2;
			coll.enabled=activo;
			Spri.enabled=activo;
		}
	}
}
