// Stand-in for Unity's 2D physics: gravity on bodies, boxes centred on their transform, and rays.
namespace UnityEngine {
	public class Rigidbody2D:Component {
		public Vector2 velocity;
		public bool simulated=true;
	}

	public class Collider2D:Behaviour {
	}

	public class BoxCollider2D:Collider2D {
		public Vector2 size=new Vector2(1,1);
	}

	public class Collision2D {
		public GameObject gameObject;
		public Transform transform{get{return gameObject.transform;}}
	}

	public struct RaycastHit2D {
		public Collider2D collider;
	}

	public static class Physics2D {
		/// <summary>
		/// The nearest enabled box crossed by the segment from origin to origin+direction*distance;
		/// a negative distance casts the other way.
		/// </summary>
		public static RaycastHit2D Raycast(Vector2 origin,Vector2 direction,float distance){
			Vector2 d=direction*distance;
			RaycastHit2D hit=new RaycastHit2D();
			float mejor=2;
			foreach(BoxCollider2D c in Engine.Live<BoxCollider2D>()){
				Vector3 p=c.transform.position;
				float desde=0;
				float hasta=1;
				if(c.enabled && c.gameObject.activeSelf && Franja(origin.x,d.x,p.x,c.size.x/2,ref desde,ref hasta) && Franja(origin.y,d.y,p.y,c.size.y/2,ref desde,ref hasta) && desde<mejor){
					mejor=desde;
					hit.collider=c;
				}
			}
			return hit;
		}

		/// <summary>
		/// Narrows [desde,hasta] to the part of the segment inside the band centro±mitad on one axis.
		/// </summary>
		static bool Franja(float o,float d,float centro,float mitad,ref float desde,ref float hasta){
			if(d==0){
				return System.Math.Abs(o-centro)<=mitad;
			}
			float a=(centro-mitad-o)/d;
			float b=(centro+mitad-o)/d;
			desde=System.Math.Max(desde,System.Math.Min(a,b));
			hasta=System.Math.Min(hasta,System.Math.Max(a,b));
			return desde<=hasta;
		}
	}
}
