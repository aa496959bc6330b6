// Stand-in for Unity's objects, components and behaviours: only what src/ and play/ call.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
	/// <summary>
	/// Base of every object the engine names.
	/// </summary>
	public class Object {
		public string name;
		/// <summary>
		/// The object leaves the scene at once: no more messages, and Find skips it.
		/// </summary>
		public static void Destroy(GameObject obj){
			obj.vivo=false;
		}
		public static void DontDestroyOnLoad(GameObject target){
			target.guardado=true;
		}
	}

	public class GameObject:Object {
		public string tag="Untagged";
		public Transform transform;
		internal List<Component> componentes=new List<Component>();
		internal bool activo=true;
		internal bool vivo=true;
		internal bool guardado;
		public GameObject(string name){
			this.name=name;
			transform=AddComponent<Transform>();
			Engine.objetos.Add(this);
		}
		public bool activeSelf{get{return activo;}}
		public void SetActive(bool value){
			activo=value;
		}
		public Component AddComponent(System.Type componentType){
			Component c=(Component)System.Activator.CreateInstance(componentType);
			c.gameObject=this;
			componentes.Add(c);
			return c;
		}
		public T AddComponent<T>() where T:Component{
			return (T)AddComponent(typeof(T));
		}
		/// <summary>
		/// The first component of type T, a subclass included.
		/// </summary>
		public T GetComponent<T>() where T:class{
			foreach(Component c in componentes){
				if(c is T){
					return c as T;
				}
			}
			return null;
		}
		/// <summary>
		/// The first live object with this tag, in creation order.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag){
			return Engine.objetos.Find(o=>o.vivo && o.tag==tag);
		}
	}

	public class Component:Object {
		public GameObject gameObject;
		public Transform transform{get{return gameObject.transform;}}
		public T GetComponent<T>() where T:class{
			return gameObject.GetComponent<T>();
		}
	}

	public class Transform:Component {
		public Vector3 position;
		public Transform parent;
		/// <summary>
		/// Looks on this object first, then down through its children.
		/// </summary>
		public T GetComponentInChildren<T>() where T:class{
			T found=GetComponent<T>();
			foreach(GameObject o in Engine.objetos){
				if(found==null && o.vivo && o.transform.parent==this){
					found=o.transform.GetComponentInChildren<T>();
				}
			}
			return found;
		}
	}

	public class Behaviour:Component {
		public bool enabled=true;
	}

	public class MonoBehaviour:Behaviour {
		internal bool iniciado;
		/// <summary>
		/// Runs the routine at once up to its first yield; the frames resume it.
		/// </summary>
		public void StartCoroutine(IEnumerator routine){
			Engine.Seguir(this,routine);
		}
	}

	public class WaitForSeconds {
		internal float segundos;
		public WaitForSeconds(float seconds){
			segundos=seconds;
		}
	}
}
