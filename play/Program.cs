using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Does the engine's part: builds the four scenes, runs frames and turns typed lines into taps.
/// </summary>
public static class Program {
	/// <summary>
	/// The popups, banners and menus that the code opens start hidden.
	/// </summary>
	static readonly string[] Ocultos={"NewRecord","Particulasfuego","GameOver","Spinner","PreguntaCS","ComproNS","Sms","PreguntaCE","ComproNE","SmsE"};

	static void Main(){
		Engine.Build=Build;
		SceneManager.LoadScene(0);
		Engine.Frame();
		string linea;
		while((linea=System.Console.ReadLine())!=null){
			Line(linea);
		}
	}

	/// <summary>
	/// One typed line: wait S, show, or a tap on a button, Method or Method N, then one frame.
	/// </summary>
	public static void Line(string linea){
		string[] w=linea.Split(' ',System.StringSplitOptions.RemoveEmptyEntries);
		if(w.Length==0){
			return;
		}
		if(w[0]=="show"){
			Engine.Show();
			return;
		}
		try{
			if(w[0]=="wait"){
				Engine.Run(double.Parse(w[1],CultureInfo.InvariantCulture));
				return;
			}
			Tap(w[0],w.Length>1?new object[]{int.Parse(w[1])}:new object[0]);
		}
		catch(System.Exception e){
			System.Console.WriteLine(e.InnerException??e);
		}
		Engine.Frame();
	}

	/// <summary>
	/// Calls the public method of that name on the newest behaviour of the scene that has it.
	/// </summary>
	static void Tap(string metodo,object[] args){
		MonoBehaviour boton=null;
		MethodInfo m=null;
		foreach(MonoBehaviour b in Engine.Live<MonoBehaviour>()){
			MethodInfo f=b.GetType().GetMethod(metodo,BindingFlags.Public|BindingFlags.Instance|BindingFlags.DeclaredOnly);
			if(f!=null && f.GetParameters().Length==args.Length){
				boton=b;
				m=f;
			}
		}
		if(m==null){
			System.Console.WriteLine("no button "+metodo);
			return;
		}
		m.Invoke(boton,args);
	}

	static GameObject Objeto(string nombre,string tag,float x,float y){
		GameObject o=new GameObject(nombre);
		o.tag=tag;
		o.transform.position=new Vector3(x,y,0);
		return o;
	}

	/// <summary>
	/// Builds scene n as its scene file would.
	/// </summary>
	public static void Build(int n){
		if(n==0){
			Manager mana=Objeto("Manager","Manager",0,0).AddComponent<Manager>();
			mana.TotalSpinners=20;
			mana.MisSpinners=new int[20];
			mana.Estelas=new int[20];
			mana.EstelaMat=new Material();
			mana.EstelaID=1;
			GameObject inicio=Objeto("inicio","Untagged",0,0);
			inicio.AddComponent<AudioSource>();
			inicio.AddComponent<inicio>();
		}
		if(n==1){
			Objeto("nivel","nivel",0,0).AddComponent<nivel>();
			GameObject spinner=Objeto("Spinner","Player",0,0);
			spinner.AddComponent<Rigidbody2D>().simulated=false;
			spinner.AddComponent<BoxCollider2D>();
			spinner.AddComponent<AudioSource>();
			PlayerSpinner jugador=spinner.AddComponent<PlayerSpinner>();
			jugador.speed=2;
			jugador.jump=7;
			GameObject sprite=Objeto("SpinnerSprite","Untagged",0,0);
			sprite.transform.parent=spinner.transform;
			jugador.SpriteSpi=sprite.AddComponent<SpriteRenderer>();
			jugador.SpriteSpi.enabled=false;
			GameObject fuego=Objeto("lava","lava",0,-4);
			fuego.AddComponent<BoxCollider2D>().size=new Vector2(10,1);
			fuego.AddComponent<AudioSource>();
			lava l=fuego.AddComponent<lava>();
			l.speedLava=1;
			l.Spinner=spinner;
			GameObject destructor=Objeto("destructor","Untagged",0,-14);
			destructor.AddComponent<BoxCollider2D>().size=new Vector2(10,1);
			destructor.AddComponent<destructor>().lava=fuego;
			GameObject contador=Objeto("contador","Untagged",0,6);
			contador.AddComponent<BoxCollider2D>();
			contador.AddComponent<AudioSource>();
			contador.AddComponent<contador>();
			GameObject elect=Objeto("Elect","Untagged",-2.5f,12);
			elect.AddComponent<BoxCollider2D>().enabled=false;
			elect.AddComponent<SpriteRenderer>().enabled=false;
			elect.AddComponent<Elect>();
			Objeto("poop","poop",2.5f,16).AddComponent<BoxCollider2D>();
		}
		if(n==2){
			GameObject tienda=Objeto("SpinnerSelector","Untagged",0,0);
			tienda.AddComponent<AudioSource>();
			tienda.AddComponent<SpinnerSelector>();
		}
		if(n==3){
			GameObject tienda=Objeto("EstelaSelector","Untagged",0,0);
			tienda.AddComponent<AudioSource>();
			tienda.AddComponent<EstelaSelector>();
		}
		foreach(MonoBehaviour b in Engine.Live<MonoBehaviour>()){
			Llenar(b);
		}
	}

	/// <summary>
	/// Gives each empty field that the scene would fill in a new object named after the field.
	/// </summary>
	static void Llenar(MonoBehaviour b){
		foreach(FieldInfo f in b.GetType().GetFields(BindingFlags.Public|BindingFlags.Instance)){
			System.Type t=f.FieldType;
			if(f.GetValue(b)!=null){
				continue;
			}
			if(t==typeof(GameObject)){
				GameObject o=new GameObject(f.Name);
				o.SetActive(System.Array.IndexOf(Ocultos,f.Name)<0);
				f.SetValue(b,o);
			}
			if(t==typeof(AudioClip)){
				f.SetValue(b,new AudioClip{name=f.Name});
			}
			if(t==typeof(Text) || t==typeof(Image) || t==typeof(SpriteRenderer)){
				f.SetValue(b,new GameObject(f.Name).AddComponent(t));
			}
			if(t==typeof(Image[])){
				Image[] casillas=new Image[16];
				for(int i=0;i<16;i++){
					casillas[i]=new GameObject(f.Name+(i+1)).AddComponent<Image>();
				}
				f.SetValue(b,casillas);
			}
		}
	}
}
