/*
 * Drives the ball in a match. A hit plays a sound whose volume grows with impact speed. Entering a
 * trigger named Port1 or Port2 adds a goal to the static score m1 or m2, puts the ball back above
 * the field and returns both keepers (por1, por2) to their lines. Each frame, Update writes the
 * score to marc, respawns the ball if it has stayed off screen too long, and colours a particle
 * trail by speed. Sounds play only while SeleccionModo.music is 0.
 */
using UnityEngine;

public class Balon : MonoBehaviour {
	public GameObject por1;
	public GameObject por2;
	public GUIText marc;
	
	/// <summary>
	/// Public static and not serialized, so the scores live in code rather than in the Inspector
	/// and are shared by every instance.
	/// </summary>
	[System.NonSerialized]
	static public int m1;
	[System.NonSerialized]
	static public int m2;
		
	//COSA MÍA
	public AudioClip[] audios;
	//FIN COSA MÍA
	
	private int cont;
	
	private bool multi;
	
	public ParticleSystem parti;
	public GameObject partiObject;
	
	// Use this for initialization
	void Start () {
		// Scenes 5 to 14 set multi to false. Every other scene uses the two-player layout, which
		// mirrors kickoff sides, keeper sides and score order below.
		if(Application.loadedLevel == 5 || Application.loadedLevel == 6 || Application.loadedLevel == 7 ||
			Application.loadedLevel == 8 || Application.loadedLevel == 9 || Application.loadedLevel == 10 ||
			Application.loadedLevel == 11 || Application.loadedLevel == 12 || Application.loadedLevel == 13 ||
			Application.loadedLevel == 14)
			multi = false;
		else
			multi = true;
	}
	
	void OnCollisionEnter (Collision col)
	{
		// Volume is relative speed over 12, so a hit at 6 gives 0.5.
		audio.volume = col.relativeVelocity.magnitude / 12;
		audio.pitch = 1;
		// The hard-hit clip plays only on impacts faster than 20.
		if(col.relativeVelocity.magnitude > 20 && SeleccionModo.music == 0){
			audio.PlayOneShot(audios[1]);
		}
	}
	
	void OnTriggerEnter (Collider col)
	{
		// A goal in Port2 credits m2. The ball goes to x=20 in two-player scenes or x=-20
		// otherwise, then to y=20 and z=0 so it drops back in.
		if(col.name == "Port2") {
			if(multi){
				transform.position = new Vector3(20, transform.position.y, transform.position.z);
			}
			else {
				transform.position = new Vector3(-20, transform.position.y, transform.position.z);
			}
			transform.position = new Vector3(transform.position.x, 20, transform.position.z);
			transform.position = new Vector3(transform.position.x, transform.position.y, 0);
			m2 ++;
			audio.pitch = 1;
			if(SeleccionModo.music == 0)
				audio.PlayOneShot(audios[0]);
		}
		else if(col.name == "Port1") {
			if(multi){
				transform.position = new Vector3(-20, transform.position.y, transform.position.z);
			}
			else {
				transform.position = new Vector3(20, transform.position.y, transform.position.z);
			}
			transform.position = new Vector3(transform.position.x, 20, transform.position.z);
			transform.position = new Vector3(transform.position.x, transform.position.y, 0);
			m1 ++;
			audio.pitch = 1;
			if(SeleccionModo.music == 0)
				audio.PlayOneShot(audios[0]);
		}
		
		// This runs for any trigger entered, not only the two goals, so touching any trigger stops
		// the ball and resets the keepers.
		rigidbody.velocity = Vector3.zero;
		
		//Cambio de posición de los porteros
		if(multi) {
			// Keepers go to x=±34.1, on sides that swap between layouts, and then to y=2.05 and
			// z=0.
			por1.transform.position = new Vector3(-34.1f, por1.transform.position.y, por1.transform.position.z);
			por2.transform.position = new Vector3(34.1f, por2.transform.position.y, por2.transform.position.z);
		}
		else {
			por1.transform.position = new Vector3(34.1f, por1.transform.position.y, por1.transform.position.z);
			por2.transform.position = new Vector3(-34.1f, por2.transform.position.y, por2.transform.position.z);
		}
		por1.transform.position = new Vector3(por1.transform.position.x, 2.05f, por1.transform.position.z);
		por1.transform.position = new Vector3(por1.transform.position.x, por1.transform.position.y, 0);
		por2.transform.position = new Vector3(por2.transform.position.x, 2.05f, por2.transform.position.z);
		por2.transform.position = new Vector3(por2.transform.position.x, por2.transform.position.y, 0);
	}
	
	void Update () {
		
		// Two-player scenes show m2 first; single-player scenes show m1 first.
		if(multi)
			marc.text = m2.ToString()+" : "+m1.ToString();
		else
			marc.text = m1.ToString()+" : "+m2.ToString();
		
		//Si la bola está fuera del campo...
		if(!transform.renderer.isVisible) {
			// Counts consecutive frames in which the renderer is not visible. Any visible frame
			// resets the count.
			cont ++;
		}
		else
			cont = 0;
		// After 81 such frames the ball respawns at rest at (0, 20, 0).
		if(cont > 80) {	
			transform.position = new Vector3(0, transform.position.y, transform.position.z);
			transform.position = new Vector3(transform.position.x, 20, transform.position.z);
			transform.position = new Vector3(transform.position.x, transform.position.y, 0);
			rigidbody.velocity = Vector3.zero;
			cont = 0;
		}
		
		// LookAt treats this as a world point, so the emitter turns toward minus the velocity.
		Vector3 trail = -rigidbody.velocity;
		
		//Partículas
		if(rigidbody.velocity.magnitude > 25) {
			// Above speed 25 the trail is green. Past 45 it turns yellow, and past 60 red, so a
			// speed of 50 shows yellow.
			parti.enableEmission = true;
			partiObject.transform.LookAt(trail);
			parti.startColor = Color.green;
			if(rigidbody.velocity.magnitude > 45) {
				parti.startColor = Color.yellow;
			}
			if(rigidbody.velocity.magnitude > 60) {
				parti.startColor = Color.red;
			}
		}
		else
			parti.enableEmission = false;
		//FIN Partículas
	}
}
