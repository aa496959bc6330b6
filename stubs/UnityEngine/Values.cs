// Stand-in for Unity's vectors, colours, time and random numbers.
namespace UnityEngine {
	public struct Vector2 {
		public float x;
		public float y;
		public Vector2(float x,float y){
			this.x=x;
			this.y=y;
		}
		public static Vector2 up{get{return new Vector2(0,1);}}
		public static Vector2 right{get{return new Vector2(1,0);}}
		public static Vector2 operator+(Vector2 a,Vector2 b){
			return new Vector2(a.x+b.x,a.y+b.y);
		}
		public static Vector2 operator*(Vector2 a,float d){
			return new Vector2(a.x*d,a.y*d);
		}
		public static implicit operator Vector2(Vector3 v){
			return new Vector2(v.x,v.y);
		}
		public static implicit operator Vector3(Vector2 v){
			return new Vector3(v.x,v.y,0);
		}
	}

	public struct Vector3 {
		public float x;
		public float y;
		public float z;
		public Vector3(float x,float y,float z){
			this.x=x;
			this.y=y;
			this.z=z;
		}
		public static Vector3 operator+(Vector3 a,Vector3 b){
			return new Vector3(a.x+b.x,a.y+b.y,a.z+b.z);
		}
		public static float Distance(Vector3 a,Vector3 b){
			return (float)System.Math.Sqrt((a.x-b.x)*(a.x-b.x)+(a.y-b.y)*(a.y-b.y)+(a.z-b.z)*(a.z-b.z));
		}
	}

	public struct Color {
		public float r;
		public float g;
		public float b;
		public float a;
		public Color(float r,float g,float b,float a){
			this.r=r;
			this.g=g;
			this.b=b;
			this.a=a;
		}
		public Color(float r,float g,float b):this(r,g,b,1){
		}
	}

	public static class Time {
		/// <summary>
		/// This stub gives every frame a fixed 0.02 seconds, unlike Unity, where deltaTime is the
		/// measured length of the last frame.
		/// </summary>
		public static float deltaTime{get{return 0.02f;}}
	}

	public static class Random {
		static System.Random azar=new System.Random();
		/// <summary>
		/// An int from min up to max, max left out.
		/// </summary>
		public static int Range(int min,int max){
			return azar.Next(min,max);
		}
	}
}
