/*
 * Drives a paged picker for the trails stored in the shared Manager, with sixteen slots per page,
 * each dimmed when its Estelas entry is 0. Picking an owned trail sets EstelaID and the trail
 * material's texture. Picking an unowned one opens a prompt where 30 coins buy a random unowned
 * trail, saved through Manager.Guardar. An EstelaID of 0 means no trail, and the deactivate button
 * turns red to show it.
 */
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine;
public class EstelaSelector:MonoBehaviour {
	public Image[] Estelas;
	public int pagina;
	public int cantPag;
	Manager mana;
	public GameObject PreguntaCE;
	public GameObject ComproNE;
	public Image MeToco;
	public GameObject SmsE;
	public Text MoneyText;
	public GameObject EstelaGO;
	public Image desactivador;
	AudioSource mp3;
	public AudioClip audioS;
	public AudioClip audioC;

	public Text SmsText;
	public Text PreguntarE;
	public Text CancelarE;
	public Text ConfirmarE;
	public Text DesacText;
	// Use this for initialization
	void Start () {
		mana=GameObject.FindGameObjectWithTag("Manager").GetComponent<Manager>();
		pagina=1;
		// Pages are rounded up: 35 trails give 35/16 = 2, plus 1, so 3 pages.
		if(mana.Estelas.Length%16==0){
			cantPag=mana.Estelas.Length/16;
		}
		else{
			cantPag=mana.Estelas.Length/16+1;
		}

		mana.EstelaMat.mainTexture=Resources.Load<Texture2D>("Estelas/Estela"+mana.EstelaID);
		if(mana.EstelaID==0){
			desactivador.color=new Color(1,0,0);
		}
		else{
			desactivador.color=new Color(1,1,1);
		}
		mp3=GetComponent<AudioSource>();
		CargarEstelas();
	if(mana.idioma==0){
			SmsText.text="you need more coins";
			PreguntarE.text="You want new Trails? Buy one random for 30 coins";
			CancelarE.text="Cancel";
			ConfirmarE.text="Buy";
			DesacText.text="Deactivate";
		}
		else{
			SmsText.text="Necesitas más monedas";
			PreguntarE.text="Quieres mas Estelas?\nCompra una al azar por 30 monedas";
			CancelarE.text="Cancelar";
			ConfirmarE.text="Comprar";
			DesacText.text="Desactivar";
		}
	}
	
	public  void CargarEstelas () {
		MoneyText.text=""+mana.Monedas;
		// p is the 1-based number of the page's first trail (page 2 gives 17), so slot i shows
		// trail i+p and reads ownership from Estelas[i+p-1].
		int p=pagina*16-15;
		for (int i = 0; i < 16; i++) {
			Estelas[i].sprite=Resources.Load<Sprite>("Estelas/Estela"+(i+p));
			Estelas[i].enabled=true;
			Estelas[i].color=new Color(1,1,1);
			// Slots with no matching sprite resource are hidden rather than dimmed.
			if(Estelas[i].sprite==null){
				Estelas[i].enabled=false;
			}
			else if(mana.Estelas[i+p-1]==0){
				Estelas[i].color=new Color(0.1f,0.1f,0.1f);
			}
		}
		mana.EstelaMat.mainTexture=Resources.Load<Texture2D>("Estelas/Estela"+mana.EstelaID);
	}
	public  void ElegirID(int Ele){
		// Here p is 0-based, so button Ele (1 to 16) on page 2 maps to trail 16+Ele and array
		// index 15+Ele.
		int p=pagina*16-16;
		if(mana.Estelas[p+Ele-1]==1){
			mana.EstelaID=p+Ele;
			desactivador.color=new Color(1,1,1);

			mana.EstelaMat.mainTexture=Resources.Load<Texture2D>("Estelas/Estela"+mana.EstelaID);
		}
		else{
			PreguntaCE.SetActive(true);
		}	
		mp3.clip=audioS;
		mp3.Play();
	}
	public  void CambiarPagina(int pag){ 
		mp3.clip=audioS;
		mp3.Play();
		pagina+=pag;
		if(pagina>cantPag){
			pagina=1;
		}
		if(pagina<1){
			pagina=cantPag;
		}
		CargarEstelas();
	}
	public  void Listo(){
		mp3.clip=audioS;
		mp3.Play();
		SceneManager.LoadScene(1);
	}

	public  void CancelarCompra(){
		mp3.clip=audioS;
		mp3.Play();	
		PreguntaCE.SetActive(false);
	}
	public  void ComprarNE(){
		// The price is 30 coins; with 29 or fewer, the not-enough-coins message is shown instead.
		if(mana.Monedas>29){
			mana.Monedas-=30;	
			PreguntaCE.SetActive(false);
			EstelaGO.SetActive(false);
			mp3.clip=audioC;
			mp3.Play();		
			RandomID();
		}
		else{
			SmsE.SetActive(true);
			PreguntaCE.SetActive(false);
			mp3.clip=audioS;
			mp3.Play();	
		}
		
	}
	public void QuitarSmsEstela(){
		mp3.clip=audioS;
		mp3.Play();	
		SmsE.SetActive(false);
	}
	public void AceptarRecompensa(){
		mp3.clip=audioS;
		mp3.Play();	
		EstelaGO.SetActive(true);
		ComproNE.SetActive(false);
		CargarEstelas();
	}
	void RandomID(){
		// Draws indexes until it hits an unowned trail, then marks it owned, shows its image and
		// saves; resource names are 1-based, hence aID+1.
		int aID=Random.Range(0,mana.Estelas.Length);
		if(mana.Estelas[aID]==1 ){
			RandomID();
		}
		else{
			mana.Estelas[aID]=1;
			ComproNE.SetActive(true);
			MeToco.sprite=Resources.Load<Sprite>("Estelas/Estela"+(aID+1));
			mana.Guardar();
		}
	}
	public void Desactivar(){
		// EstelaID 0 loads the texture named Estela0, and the red tint marks the trail as off.
		mana.EstelaID=0;	
		mana.EstelaMat.mainTexture=Resources.Load<Texture2D>("Estelas/Estela"+mana.EstelaID);
		desactivador.color=new Color(1,0,0);
		mp3.clip=audioS;
		mp3.Play();	
	}
}
