/*
 * Runs the start menu. On wake it reads the Manager, hides the language picker if a language was
 * already chosen, loads saved data, and shows the selected spinner sprite and trail texture from
 * Resources. Play shows the spinner and loads scene 1 after two seconds.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.SceneManagement;

public class inicio : MonoBehaviour {

	Manager mana;
	public GameObject Spinner;
	public Image ID;
	public GameObject idioma;
	public Text btnPlay;
	AudioSource parlante;
	public AudioClip seleccionar;
	public AudioClip Dale;

	void Awake () {
		mana=GameObject.FindGameObjectWithTag("Manager").GetComponent<Manager>();
		if(mana.pase){
			idioma.SetActive(false);
			// Language 0 gives the English label; any other value gives Spanish.
			if(mana.idioma==0){
				btnPlay.text="Play";
			}else{
				btnPlay.text="Jugar";
			}
		}
		mana.Cargar();
		ID.sprite=Resources.Load<Sprite>("Spinners/SpinnerHD"+mana.SpinnerID);
		mana.EstelaMat.mainTexture=Resources.Load<Texture2D>("Estelas/Estela"+mana.EstelaID);
		parlante=GetComponent<AudioSource>();
	}

	public void Play(){
		Spinner.SetActive(true);
		parlante.clip=Dale;
		parlante.Play();
		StartCoroutine (CaidaSpinner());
	}

	IEnumerator CaidaSpinner(){
		yield return new WaitForSeconds(2f);
		SceneManager.LoadScene(1);
	}

	public void elegirIdioma(int L){
		parlante.clip=seleccionar;
		parlante.Play();
		mana.idioma=L;
		if(L==0){
			btnPlay.text="Play";
		}else{
			btnPlay.text="Jugar";
		}
		idioma.SetActive(false);
		mana.pase=true;
	}

}
