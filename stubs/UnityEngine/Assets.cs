// Stand-in for Unity's assets, sound, sprites and saved preferences.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {
	public class Sprite:Object {
	}

	public class Texture2D:Object {
	}

	public class AudioClip:Object {
	}

	public class Material:Object {
		public Texture2D mainTexture;
	}

	public class SpriteRenderer:Behaviour {
		public Sprite sprite;
		public Color color=new Color(1,1,1);
	}

	/// <summary>
	/// The speaker's stand-in: Play prints the clip's name.
	/// </summary>
	public class AudioSource:Component {
		public AudioClip clip;
		public float volume=1;
		public void Play(){
			System.Console.WriteLine("sound: "+(clip==null?"none":clip.name));
		}
	}

	public static class Resources {
		/// <summary>
		/// An asset named after the file Resources/path.png beside the program, else null.
		/// </summary>
		public static T Load<T>(string path) where T:Object,new(){
			if(!File.Exists(Path.Combine(System.AppContext.BaseDirectory,"Resources",path+".png"))){
				return null;
			}
			return new T{name=Path.GetFileName(path)};
		}
	}

	/// <summary>
	/// Kept in PlayerPrefs.txt in the working folder, one key=value a line.
	/// </summary>
	public static class PlayerPrefs {
		const string Archivo="PlayerPrefs.txt";
		static Dictionary<string,int> valores;

		static Dictionary<string,int> Valores(){
			if(valores==null){
				valores=new Dictionary<string,int>();
				if(File.Exists(Archivo)){
					foreach(string linea in File.ReadAllLines(Archivo)){
						string[] kv=linea.Split('=');
						valores[kv[0]]=int.Parse(kv[1]);
					}
				}
			}
			return valores;
		}
		public static void SetInt(string key,int value){
			Valores()[key]=value;
			File.WriteAllLines(Archivo,valores.Select(kv=>kv.Key+"="+kv.Value));
		}
		public static int GetInt(string key){
			int v;
			Valores().TryGetValue(key,out v);
			return v;
		}
		public static bool HasKey(string key){
			return Valores().ContainsKey(key);
		}
		public static void DeleteAll(){
			valores=new Dictionary<string,int>();
			File.Delete(Archivo);
		}
	}
}
