/*
 * Counts laps around a cross. While the player is within 7 units, each frame casts a short ray
 * from each of the four sides. A hit on a side marks it true, tints its sprite green and plays the
 * laser sound. Every hit starts Comprobar, which acts only once all four flags are set: it pays
 * out, then resets the cross for another round.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class contador : MonoBehaviour {

	PlayerSpinner jugador;
	public bool activado;
	/// <summary>
	/// Each flag stays true until Comprobar clears all four together, so a side already hit is not
	/// raycast again.
	/// </summary>
	public bool W;public bool A;public bool D;public bool S; //comprobar que lleguen valores true desde las 4 direcciones
	float Distancia;

	public SpriteRenderer Wcheck;
	public SpriteRenderer Dcheck;
	public SpriteRenderer Acheck;
	public SpriteRenderer Scheck;
	public int Money; //variable que comprobara el contador(la cruz al tocar el jugador,se cuenta como una moneda)
	public Text Texto;
	AudioSource mp3;
	public AudioClip laser;
	public AudioClip moneda;

	void Start(){
		jugador=GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerSpinner>();
		mp3=GetComponent<AudioSource>();
	}

	void Update () {
		Distancia=Vector3.Distance(transform.position,jugador.transform.position);
		if(Distancia<7)
		{
			activado=true;
		}else{
			activado=false;
		}

		if(activado){
			if(W!=true)
			{
				// The ray starts 1.1 units above the centre and reaches 3 units further, so the
				// player counts only within that band on this side.
				RaycastHit2D up=Physics2D.Raycast(transform.position + new Vector3(0,1.1f,0),Vector2.up,3f);
				if(up.collider!=null){
					if(up.collider.gameObject.tag=="Player"){
						W=true;
						Wcheck.color=new Color(0,1,0);
						mp3.clip=laser;
						mp3.Play();
						StartCoroutine(Comprobar());
					}
				}
			}
			if(D!=true)
			{
				RaycastHit2D right=Physics2D.Raycast(transform.position + new Vector3(1.1f,0,0),Vector2.right,3f);
				if(right.collider!=null){
					if(right.collider.gameObject.tag=="Player"){
						D=true;
						Dcheck.color=new Color(0,1,0);
						mp3.clip=laser;
						mp3.Play();
						StartCoroutine(Comprobar());
					}
				}
			}
			if(A!=true)
			{
				RaycastHit2D left=Physics2D.Raycast(transform.position + new Vector3(-1.1f,0,0),Vector2.right,-3f);
				if(left.collider!=null){
					if(left.collider.gameObject.tag=="Player"){
						A=true;
						Acheck.color=new Color(0,1,0);
						mp3.clip=laser;
						mp3.Play();
						StartCoroutine(Comprobar());
					}
				}
			}
			if(S!=true)
			{
				RaycastHit2D down=Physics2D.Raycast(transform.position + new Vector3(0,-1.1f,0),Vector2.up,-3f);
				if(down.collider!=null){
					if(down.collider.gameObject.tag=="Player"){
						S=true;
						Scheck.color=new Color(0,1,0);
						mp3.clip=laser;
						mp3.Play();
						StartCoroutine(Comprobar());
					}
				}
			}
		}




	}

	IEnumerator Comprobar(){
		if(W==true && D==true && A==true && S==true)
			{
				Wcheck.color=new Color(0,0,1);
				Dcheck.color=new Color(0,0,1);
				Acheck.color=new Color(0,0,1);
				Scheck.color=new Color(0,0,1);
				// Money feeds this cross's own Texto, while the player's level total grows by 5
				// and is shown on its MText.
				Money=Money+1;
				jugador.monedasNivel=jugador.monedasNivel+5;
				jugador.MText.text=""+jugador.monedasNivel;
				Texto.text=""+Money;
				mp3.clip=moneda;
				mp3.Play();
				// The sprites stay blue for 0.5 seconds and the flags stay set meanwhile, so no
				// side can register a hit until the reset below.
				yield return new WaitForSeconds(0.5f);
				Wcheck.color=new Color(1,0,0);
				Dcheck.color=new Color(1,0,0);
				Acheck.color=new Color(1,0,0);
				Scheck.color=new Color(1,0,0);
				W=false;
				D=false;
				A=false;
				S=false;
			}
	}


}
