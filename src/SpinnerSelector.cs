/*
 * Paged picker for spinners, showing sixteen HD images per page, dimmed when MisSpinners marks
 * them unowned, with the chosen one in a large preview. Choosing an owned spinner sets SpinnerID.
 * Choosing an unowned one darkens the preview and opens a prompt where 50 coins buy a random
 * unowned spinner, saved through Manager.Guardar.
 */
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine;
public class SpinnerSelector : MonoBehaviour {
	public Image[] Spinner;
	public SpriteRenderer SpinnerGirar;
	public int pagina;
	public int cantPag;
	public Manager mana;
	public GameObject PreguntaCS;
	public GameObject ComproNS;
	public Image MeToco;
	public GameObject Sms;
	public Text MoneyText;
	AudioSource mp3;
	public AudioClip Sseleccionar;
	public AudioClip Scomprar;
	public Text SmsText;
	public Text preguntar;
	public Text cancelar;
	public Text confirmar;
	
	// Use this for initialization
	void Start () {
		mana=GameObject.FindGameObjectWithTag("Manager").GetComponent<Manager>();
		pagina=1;
		// Pages round up over TotalSpinners, so 20 spinners give 2 pages.
		if(mana.TotalSpinners%16==0){
			cantPag=mana.TotalSpinners/16;
		}
		else{
			cantPag=mana.TotalSpinners/16+1;
		}
		mp3=GetComponent<AudioSource>();
		Cargar();
	if(mana.idioma==0){
			SmsText.text="you need more coins";
			preguntar.text="You want new Spinners?\nBuy one random for 50 coins";
			cancelar.text="Cancel";
			confirmar.text="Buy";
		}
		else{
			SmsText.text="Necesitas más monedas";
			preguntar.text="Quieres mas Spinners?\nCompra uno al azar por 50 monedas";
			cancelar.text="Cancelar";
			confirmar.text="Comprar";
		}

	}
	public void Cargar () {
		MoneyText.text=""+mana.Monedas;
		// The first spinner number on a page is pagina*16-15, so page 1 shows spinners 1 to 16 and
		// reads MisSpinners[0..15].
		int p=pagina*16-15;
		for (int i = 0; i < 16; i++) {
			Spinner[i].sprite=Resources.Load<Sprite>("Spinners/SpinnerHD"+(i+p));
			Spinner[i].enabled=true;
			Spinner[i].color=new Color(1,1,1);
			if(Spinner[i].sprite==null){
				Spinner[i].enabled=false;
			}
			else if(mana.MisSpinners[i+p-1]==0){
				Spinner[i].color=new Color(0.2f,0.2f,0.2f);
			}
		}
		SpinnerGirar.sprite=Resources.Load<Sprite>("Spinners/SpinnerHD"+mana.SpinnerID);
	}
		public void ElegirID(int Ele){
		// Ele is 1-based within the page, so the spinner number is p+Ele and its index is p+Ele-1.
		int p=pagina*16-16;
		if(mana.MisSpinners[p+Ele-1]==1){
				
			SpinnerGirar.sprite=Resources.Load<Sprite>("Spinners/SpinnerHD"+(p+Ele));
			mana.SpinnerID=p+Ele;
		}
		else{
			PreguntaCS.SetActive(true);
				SpinnerGirar.color=new Color(0.2f,0.2f,0.2f);
		}	
		mp3.clip=Sseleccionar;
		mp3.Play();
	}
	public  void CambiarPagina(int pag){ 
		mp3.clip=Sseleccionar;
		mp3.Play();
		pagina+=pag;
		// Paging wraps: going past the last page returns to page 1, and going below 1 jumps to the
		// last page.
		if(pagina>cantPag){
			pagina=1;
		}
		if(pagina<1){
			pagina=cantPag;
		}
		Cargar();
	}
	public void Listo(){
		mp3.clip=Sseleccionar;
		mp3.Play();
		SceneManager.LoadScene(1);
	}

	public  void CancelarCompra(){
		mp3.clip=Sseleccionar;
		mp3.Play();	
		PreguntaCS.SetActive(false);
		SpinnerGirar.color=new Color(1,1,1);
	}
	public  void ComprarNS(){
		if(mana.Monedas>49){
			mana.Monedas-=50;	
			PreguntaCS.SetActive(false);
			// Alpha 0 hides the preview while the reward panel is up; AceptarRecompensa restores
			// it.
			SpinnerGirar.color=new Color(1,1,1,0);	
			RandomID();
			mp3.clip=Scomprar;
			mp3.Play();				
		}
		else{
			mp3.clip=Sseleccionar;
			mp3.Play();	
			Sms.SetActive(true);
			PreguntaCS.SetActive(false);
		}
		
	}
	public void QuitarSms(){
		mp3.clip=Sseleccionar;
		mp3.Play();	
		Sms.SetActive(false);
		SpinnerGirar.color=new Color(1,1,1);
	}
	public void AceptarRecompensa(){
		mp3.clip=Sseleccionar;
		mp3.Play();	
		SpinnerGirar.color=new Color(1,1,1,1);
		ComproNS.SetActive(false);
		Cargar();
	}
	void RandomID(){
		// Random.Range with int arguments excludes the upper bound, so aID covers 0 to
		// TotalSpinners-1; draws that hit an owned spinner retry recursively.
		int aID=Random.Range(0,mana.TotalSpinners);
		if(mana.MisSpinners[aID]==1){
			RandomID();
		}
		else{
			mana.MisSpinners[aID]=1;
			ComproNS.SetActive(true);
			MeToco.sprite=Resources.Load<Sprite>("Spinners/SpinnerHD"+(aID+1));
			mana.Guardar();
		}
	}
}
