/*
 * Holds the player's progress in one object kept alive across scene loads; a second copy destroys
 * itself in Awake. Guardar writes spinners, trails, coins, selected spinner, record and trail
 * choice to PlayerPrefs under indexed keys. Cargar reads back only the keys that exist, then
 * forces the first spinner and the first trail to be owned.
 */
using UnityEngine;
public class Manager : MonoBehaviour {
	public  int Monedas;//Guardar
	public int SpinnerID;//Guardar
	public int[] MisSpinners;//Guardar
	public int Record;//Guardar
	public int TotalSpinners;
	public static Manager creado;
public int idioma;
public bool pase;
public int EstelaID;
public int[] Estelas;
public Material EstelaMat;
public  int partidaN;
	void Awake () {
		if(creado==null){
			creado=this;
			DontDestroyOnLoad(transform.gameObject);
		}
		else{
			Destroy(transform.gameObject);
		}	
	}
	public  void Guardar(){
		for (int i = 0; i < TotalSpinners; i++) {
			PlayerPrefs.SetInt("SpinnerKey"+i,MisSpinners[i]);
		}
		for (int i = 0; i < Estelas.Length; i++) {
			PlayerPrefs.SetInt("Estelakey"+i,Estelas[i]);
		}
		PlayerPrefs.SetInt("monedas",Monedas);
		PlayerPrefs.SetInt("id",SpinnerID);
		PlayerPrefs.SetInt("record",Record);
		PlayerPrefs.SetInt("idE",EstelaID);
	}
	public  void Cargar(){
		for (int i = 0; i < TotalSpinners; i++) {
			if(PlayerPrefs.HasKey("SpinnerKey"+i)){
				MisSpinners[i]=PlayerPrefs.GetInt("SpinnerKey"+i);
			}
		}
		for (int i = 0; i < Estelas.Length; i++) {
			if(PlayerPrefs.HasKey("Estelakey"+i)){
				Estelas[i]=PlayerPrefs.GetInt("Estelakey"+i);
			}
		}

		if(PlayerPrefs.HasKey("monedas")){
			Monedas=PlayerPrefs.GetInt("monedas");
		}
			if(PlayerPrefs.HasKey("id")){
			SpinnerID=PlayerPrefs.GetInt("id");
		}
				if(PlayerPrefs.HasKey("record")){
			Record=PlayerPrefs.GetInt("record");
		}
		if(PlayerPrefs.HasKey("idE")){
			EstelaID=PlayerPrefs.GetInt("idE");
		}

		// Item 0 is always owned, and a SpinnerID of 0 becomes 1, so the first spinner is the
		// default selection.
		MisSpinners[0]=1;
		Estelas[0]=1;
		if(SpinnerID==0){
			SpinnerID=1;
		}
	}
}
