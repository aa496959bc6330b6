/*
 * Controls the player's spinner. Salto launches it sideways and up, and Update tracks the highest
 * whole height reached as distance, granting one level coin per ten units. End banks the coins,
 * updates the record and saves. After it touches a poop-tagged object, input is frozen, and any
 * object it then touches, except lava, has its collider disabled.
 */
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;
public class PlayerSpinner : MonoBehaviour {
	public  Rigidbody2D Rigi;
	public float speed;
	public float jump;
	public float moveVelocity;
	public  SpriteRenderer SpriteSpi;
	public Image MostarHD;
	Manager mana;

	nivel Nivel;
	public GameObject Particulasfuego;
	bool quieto;
	public int Distacia;
	public int monedasNivel;
	int monedasSuma;
	public Text MText;
	public Text DText;
	public GameObject NewRecord;
	AudioSource parlante;
	public AudioClip toque;
	public AudioClip poop;
	void Start () {
		Rigi=GetComponent<Rigidbody2D>();
		SpriteSpi=transform.GetComponentInChildren<SpriteRenderer>();
		mana=GameObject.FindGameObjectWithTag("Manager").GetComponent<Manager>();
		Nivel=GameObject.FindGameObjectWithTag("nivel").GetComponent<nivel>();
		SpriteSpi.sprite=Resources.Load<Sprite>("Spinners/Spinner"+mana.SpinnerID);
		MostarHD.sprite=Resources.Load<Sprite>("Spinners/SpinnerHD"+mana.SpinnerID);
		parlante=GetComponent<AudioSource>();
		parlante.volume=0.3f;

	}
	void Update(){
		if(transform.position.y>Distacia){
			Distacia=(int)transform.position.y;
			DText.text=""+Distacia;
			// Coins come from height: reaching 20 gives 20/10 = 2, so monedasSuma and monedasNivel
			// climb to 2, at most one per frame.
			if(Distacia/10>monedasSuma){
				monedasSuma++;
				monedasNivel++;
			}
			if(Distacia>mana.Record){
				NewRecord.SetActive(true);
			}
		}
			// Past ±3.7 horizontally, the velocity is replaced to push it back inward, which also
			// drops its vertical speed.
			if(transform.position.x>3.7f){
			Rigi.velocity=new Vector2(-speed,0);
		}
				if(transform.position.x<-3.7f){
			Rigi.velocity=new Vector2(speed,0);
		}
		MText.text=""+monedasNivel;
	}
	public void End(){
		if(Distacia>mana.Record){
			mana.Record=Distacia;
		}
		Particulasfuego.SetActive(true);
		GetComponent<Collider2D>().enabled=false;
		mana.Monedas+=monedasNivel;
		mana.Guardar();
	}
	
public  void  Salto(int Hz){
	if(!Nivel.GameOver && !quieto){
// Hz scales the sideways speed; vertical speed is always jump.
Rigi.velocity=new Vector2(speed*Hz,jump);
parlante.clip=toque;
parlante.Play();
}
}
	void OnCollisionEnter2D(Collision2D col){
		if(col.gameObject.tag=="poop"){
			if(!quieto){
				parlante.volume=1;
				parlante.clip=poop;
				parlante.Play();
			}
			quieto=true;
		}
		if(quieto && col.gameObject.tag!="lava"){
		col.transform.GetComponent<Collider2D>().enabled=false;
	}
	}
	
	
}
