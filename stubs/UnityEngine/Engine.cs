// Stand-in for the Unity player loop and renderer: scenes, messages, frames and a text screen.
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine.UI;

namespace UnityEngine {
	/// <summary>
	/// Runs the frames that Unity's player would run, and prints the scene for the renderer.
	/// </summary>
	public static class Engine {
		/// <summary>
		/// Builds scene n; play/ hands it in.
		/// </summary>
		public static System.Action<int> Build;
		internal static List<GameObject> objetos=new List<GameObject>();
		internal static int escenaPendiente=-1;
		internal static double tiempo;
		static List<KeyValuePair<double,Rutina>> rutinas=new List<KeyValuePair<double,Rutina>>();
		static HashSet<(BoxCollider2D,BoxCollider2D)> contactos=new HashSet<(BoxCollider2D,BoxCollider2D)>();

		class Rutina {
			public MonoBehaviour dueno;
			public IEnumerator pasos;
		}

		/// <summary>
		/// Forgets every object, routine and contact, for a clean start.
		/// </summary>
		public static void Reset(){
			objetos.Clear();
			rutinas.Clear();
			contactos.Clear();
			escenaPendiente=-1;
			tiempo=0;
		}

		/// <summary>
		/// The components of type T on live objects, in creation order.
		/// </summary>
		public static List<T> Live<T>() where T:class{
			List<T> lista=new List<T>();
			foreach(GameObject o in objetos.ToArray()){
				if(o.vivo){
					foreach(Component c in o.componentes){
						if(c is T){
							lista.Add(c as T);
						}
					}
				}
			}
			return lista;
		}

		static bool Activo(Component c){
			return c.gameObject.vivo && c.gameObject.activo && (!(c is Behaviour) || ((Behaviour)c).enabled);
		}

		/// <summary>
		/// Calls a message by name, whatever its access; an exception is logged and the frame goes on.
		/// </summary>
		static void Enviar(MonoBehaviour b,string mensaje,params object[] args){
			MethodInfo m=b.GetType().GetMethod(mensaje,BindingFlags.Instance|BindingFlags.Public|BindingFlags.NonPublic);
			if(m==null){
				return;
			}
			try{
				m.Invoke(b,args);
			}
			catch(TargetInvocationException e){
				System.Console.WriteLine(e.InnerException);
			}
		}

		internal static void Seguir(MonoBehaviour dueno,IEnumerator pasos){
			if(pasos.MoveNext()){
				WaitForSeconds espera=pasos.Current as WaitForSeconds;
				double cuando=tiempo+(espera==null?0:espera.segundos)-1e-6;
				rutinas.Add(new KeyValuePair<double,Rutina>(cuando,new Rutina{dueno=dueno,pasos=pasos}));
			}
		}

		public static void Run(double segundos){
			for(int i=0;i<System.Math.Round(segundos/Time.deltaTime);i++){
				Frame();
			}
		}

		/// <summary>
		/// One frame: a pending scene load, Start, physics, collision messages, Update, then routines.
		/// </summary>
		public static void Frame(){
			tiempo+=Time.deltaTime;
			if(escenaPendiente>=0){
				int n=escenaPendiente;
				escenaPendiente=-1;
				objetos.ForEach(o=>o.vivo&=o.guardado);
				objetos.RemoveAll(o=>!o.vivo);
				int primero=objetos.Count;
				Build(n);
				foreach(GameObject o in objetos.GetRange(primero,objetos.Count-primero)){
					foreach(MonoBehaviour b in o.componentes.FindAll(c=>c is MonoBehaviour)){
						if(o.vivo){
							Enviar(b,"Awake");
						}
					}
				}
			}
			foreach(MonoBehaviour b in Live<MonoBehaviour>()){
				if(Activo(b) && !b.iniciado){
					b.iniciado=true;
					Enviar(b,"Start");
				}
			}
			foreach(Rigidbody2D r in Live<Rigidbody2D>()){
				if(Activo(r) && r.simulated){
					r.velocity=r.velocity+new Vector2(0,-9.81f)*Time.deltaTime;
					r.transform.position=r.transform.position+(Vector3)(r.velocity*Time.deltaTime);
				}
			}
			Choques();
			foreach(MonoBehaviour b in Live<MonoBehaviour>()){
				if(Activo(b) && b.iniciado){
					Enviar(b,"Update");
				}
			}
			List<KeyValuePair<double,Rutina>> lista=rutinas;
			rutinas=new List<KeyValuePair<double,Rutina>>();
			foreach(KeyValuePair<double,Rutina> r in lista){
				if(!r.Value.dueno.gameObject.vivo){
					continue;
				}
				if(r.Key>tiempo){
					rutinas.Add(r);
				}
				else{
					Seguir(r.Value.dueno,r.Value.pasos);
				}
			}
		}

		/// <summary>
		/// Sends OnCollisionEnter2D to both objects when two enabled boxes start to overlap.
		/// </summary>
		static void Choques(){
			List<BoxCollider2D> cajas=Live<BoxCollider2D>().FindAll(Activo);
			HashSet<(BoxCollider2D,BoxCollider2D)> ahora=new HashSet<(BoxCollider2D,BoxCollider2D)>();
			foreach(BoxCollider2D a in cajas){
				foreach(BoxCollider2D b in cajas){
					Vector3 pa=a.transform.position;
					Vector3 pb=b.transform.position;
					if(a.gameObject!=b.gameObject && System.Math.Abs(pa.x-pb.x)<(a.size.x+b.size.x)/2 && System.Math.Abs(pa.y-pb.y)<(a.size.y+b.size.y)/2){
						ahora.Add((a,b));
					}
				}
			}
			foreach((BoxCollider2D a,BoxCollider2D b) in ahora){
				if(!contactos.Contains((a,b))){
					foreach(MonoBehaviour m in a.gameObject.componentes.FindAll(c=>c is MonoBehaviour)){
						if(a.gameObject.vivo && b.gameObject.vivo){
							Enviar(m,"OnCollisionEnter2D",new Collision2D{gameObject=b.gameObject});
						}
					}
				}
			}
			contactos=ahora;
		}

		/// <summary>
		/// The renderer's stand-in: one line an object, with what it shows; a child stands where its parent is.
		/// </summary>
		public static void Show(){
			foreach(GameObject o in objetos){
				if(!o.vivo){
					continue;
				}
				Vector3 p=(o.transform.parent??o.transform).position;
				string linea=o.name+(o.activo?"":" (hidden)")+string.Format(CultureInfo.InvariantCulture," ({0:0.##}, {1:0.##})",p.x,p.y);
				foreach(Component c in o.componentes){
					if(c is Text){
						linea+=" text \""+((Text)c).text+"\"";
					}
					if(c is Image){
						linea+=Dibujo("image",((Image)c).sprite,((Image)c).color,((Image)c).enabled);
					}
					if(c is SpriteRenderer){
						linea+=Dibujo("sprite",((SpriteRenderer)c).sprite,((SpriteRenderer)c).color,((SpriteRenderer)c).enabled);
					}
					if(c is Collider2D){
						linea+=" collider "+(((Collider2D)c).enabled?"on":"off");
					}
					foreach(FieldInfo f in c.GetType().GetFields()){
						if(f.FieldType==typeof(Material)){
							Texture2D t=((Material)f.GetValue(c)).mainTexture;
							linea+=" "+f.Name+" "+(t==null?"none":t.name);
						}
					}
				}
				System.Console.WriteLine(linea);
			}
		}

		static string Dibujo(string tipo,Sprite s,Color c,bool visible){
			return string.Format(CultureInfo.InvariantCulture," {0} {1} rgba({2:0.#},{3:0.#},{4:0.#},{5:0.#}){6}",tipo,s==null?"none":s.name,c.r,c.g,c.b,c.a,visible?"":" off");
		}
	}
}
