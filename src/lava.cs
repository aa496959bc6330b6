/*
 * Drives the rising lava. After Play it climbs at speedLava, speeding up as the player's distance
 * grows. A touch from the player ends the run, counts the game and may show an interstitial ad
 * before the game-over panel. Its buttons play a sound and load scenes 0 to 3.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class lava : MonoBehaviour {
	public float speedLava;
	public bool Jugando;
	public GameObject tactil;
	PlayerSpinner jugador;
	public GameObject GameOver;
	nivel NivelScript;
	int Nvelocidad;
	public GameObject Spinner;
	AudioSource mp3;
	public AudioClip seleccionar;
	public AudioClip Dalee;
	public AudioClip lavaS;
	Manager Mana;
	bool publiLista;
	public Text ReiniciarT;
	public Text EstelaT;
	public Text SalirT;


	void Awake () {
		Mana=GameObject.FindGameObjectWithTag("Manager").GetComponent<Manager>();
		jugador=GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerSpinner>();
		NivelScript=GameObject.FindGameObjectWithTag("nivel").GetComponent<nivel>();
		mp3=GetComponent<AudioSource>();
		if(Mana.idioma==0){
			ReiniciarT.text="Retry";
			EstelaT.text="Trails";
			SalirT.text="Quit";
		}else{
			ReiniciarT.text="Reiniciar";
			EstelaT.text="Estelas";
			SalirT.text="Salir";

		}
		// Manager.partidaN counts games: at 1 an interstitial is prepared, and from 5 on one is
		// marked ready to show at the next loss.
		if(Mana.partidaN==1){
			string[] testDevices = new string[]{"TEST_DEVICE_ID"};
			EasyGoogleMobileAds.GetInterstitialManager().SetTestDevices(true,testDevices);
			EasyGoogleMobileAds.GetInterstitialManager().PrepareInterstitial("ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX");
		}
		if(Mana.partidaN>=5){
			publiLista=true;
		}

	}

	void Update () {
		if(Jugando==true){
			transform.position=new Vector3(0,transform.position.y+speedLava*Time.deltaTime,-0.5f);
			if(speedLava<3){
				// Each time the player's Distacia over 50 passes the steps taken so far, speed
				// rises by 0.1. For example, from 2.5 about five steps bring it to 3, after which
				// growth stops.
				if(jugador.Distacia/50>Nvelocidad){
					speedLava+=0.1f;
					Nvelocidad=Nvelocidad+1;
				}
			}
		}
	}
	void OnCollisionEnter2D(Collision2D col){
		if(col.gameObject.tag=="Player"){
			NivelScript.GameOver=true;
			jugador.End();
			StartCoroutine (Perdiste());
		}
	}

	public void Play(){
		Jugando=true;
		Destroy(tactil);
		jugador.SpriteSpi.enabled=true;
		jugador.Rigi.simulated=true;
		jugador.Rigi.velocity=new Vector2 (0,jugador.jump);
		mp3.clip=Dalee;
		mp3.Play();
	}

	IEnumerator Perdiste(){
		jugador.Particulasfuego.transform.position=jugador.transform.position;
		Jugando=false;
		mp3.clip=lavaS;
		mp3.Play();
		Mana.partidaN=Mana.partidaN+1;
		// Showing the ad resets the count to 1, so the following load prepares a new ad, and it
		// takes four more losses before one is marked ready again.
		if(publiLista==true)
		{
			EasyGoogleMobileAds.GetInterstitialManager().ShowInterstitial();
			Mana.partidaN=1;
		}
		// The game-over panel appears two seconds after the hit, and the spinner object is hidden
		// at the same time.
		yield return new WaitForSeconds(2f);
		GameOver.SetActive(true);
		Spinner.SetActive(false);
	}

	public void BtnReiniciar(){
		mp3.clip=seleccionar;
		mp3.Play();
		SceneManager.LoadScene(1);
	}
	public void BtnSpinner(){
		mp3.clip=seleccionar;
		mp3.Play();
		SceneManager.LoadScene(2);
	}
	public void BtnEstelas(){
		mp3.clip=seleccionar;
		mp3.Play();
		SceneManager.LoadScene(3);
	}
	public void BtnSalir(){
		mp3.clip=seleccionar;
		mp3.Play();
		SceneManager.LoadScene(0);
	}

}
