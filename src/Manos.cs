using UnityEngine;

public class Manos : MonoBehaviour {
	//Posición del gameObject origen
	public Vector3 origen ;
	
	/// <summary>
	/// Z scale shrinks with distance from origen. It is 2.5 within 6, then 2.5 - d/16 (d 10 gives
	/// 1.875), then 1 beyond 14. There is a jump from 1.625 to 1 at 14.
	/// </summary>
	void Update () {
		//Distancia mayor que 14
		if(Vector3.Distance(origen, transform.position) > 14) {
			transform.localScale = new Vector3(transform.localScale.x, transform.localScale.y, 1);
		}
		//Distancia mayor que 6 y menor que 14
		else if(Vector3.Distance(origen, transform.position) > 6) {
			transform.localScale = new Vector3(transform.localScale.x, transform.localScale.y, 2.5f - Vector3.Distance(origen, transform.position)/16);
		}
		//Distancia menor que 6 (Tamaño máximo)
		else {
			transform.localScale = new Vector3(transform.localScale.x, transform.localScale.y, 2.5f);
		}
	}
}
