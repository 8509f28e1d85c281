/*
 * Runs a one-player match against a CPU. The player steers portero1 by dragging and kicks by
 * lifting the finger near the ball, while portero2 follows a distance-based chase, shoot and
 * defend routine. Start applies the ball chosen in Shop, resets Balon.m1 and Balon.m2, and enables
 * movement after two seconds. Update turns the current touch into steering forces deltax and
 * deltay, which FixedUpdate applies along with speed caps, kicks, dribbling and resets for players
 * that leave the screen. After 90 seconds FixedUpdate freezes play and saves the result, and at 93
 * seconds it loads scene 2.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class Touch1Player : MonoBehaviour
{
	/// <summary>
	/// Latest touch while movement is enabled. It is reset to default after a kick and whenever no
	/// finger is down, so its deltaPosition returns to zero and steering stops.
	/// </summary>
	private Touch touch1;

	private Touch destouch;

	public GameObject portero1;

	public GameObject portero2;

	public GameObject balon;

	/// <summary>
	/// fuerza2 is the CPU's forward push, and vel and vel2 cap each horizontal velocity axis for
	/// portero1 and portero2.
	/// </summary>
	public float fuerza2;

	public float vel;

	public float vel2;

	/// <summary>
	/// rangofallo widens the random sideways spread of CPU shots, and rangofuerza is the upper
	/// bound of their random power.
	/// </summary>
	public float rangofallo;

	public float rangofuerza;

	public AudioClip[] audios;

	private int pan;

	public float altura;

	private Vector3 fi1;

	private Vector3 fi2;

	private bool movEna;

	public GameObject cam;

	public GUITexture indTiro1;

	public GUIText GUItiempo;

	private float deltax;

	private float deltay;

	public GameObject porteria1;

	public GameObject porteria2;

	/// <summary>
	/// Seconds since Start, so the two-second wait at the start counts toward the 90-second match.
	/// </summary>
	private float tiempo;

	private float tiempozero;

	public virtual IEnumerator Start()
	{
		// The fallbacks 0.3 and 2.5 match ball 0 in the shop.
		Shop.balonmass = PlayerPrefs.GetFloat("balonmass", 0.3f);
		Shop.balontam = PlayerPrefs.GetFloat("balontam", 2.5f);
		// Applied only when a texture was chosen in the shop; the static field keeps its value
		// across scene loads.
		if (Shop.baloneti != null)
		{
			balon.transform.renderer.material.mainTexture = Shop.baloneti;
			balon.rigidbody.mass = Shop.balonmass;
			balon.transform.localScale = new Vector3(Shop.balontam, Shop.balontam, Shop.balontam);
		}
		tiempozero = Time.time;
		Balon.m1 = 0;
		Balon.m2 = 0;
		tiempo = 0f;
		movEna = false;
		// Movement stays disabled for this pause. A music value of 0 lets sounds play.
		yield return new WaitForSeconds(2f);
		audio.volume = 0.6f;
		if (SeleccionModo.music == 0)
		{
			audio.PlayOneShot(audios[1]);
		}
		movEna = true;
	}

	public virtual void Update()
	{
		Time.timeScale = 1f;
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			Application.LoadLevel(2);
		}
		if (Input.touchCount == 1 && movEna)
		{
			touch1 = Input.touches[0];
		}
		else if (Input.touchCount == 1 && !movEna)
		{
			destouch = Input.touches[0];
		}
		// A drag step of 80 pixels or more on an axis is ignored and the previous force is kept.
		// Example: a delta of 10 with valor 1 gives a force of 1200.
		if (!(touch1.deltaPosition.x >= 80f) && !(touch1.deltaPosition.x <= -80f))
		{
			deltax = touch1.deltaPosition.x * 120f * SeleccionModo.valor;
		}
		if (!(touch1.deltaPosition.y >= 80f) && !(touch1.deltaPosition.y <= -80f))
		{
			deltay = touch1.deltaPosition.y * 120f * SeleccionModo.valor;
		}
	}

	public virtual void FixedUpdate()
	{
		tiempo = Time.time - tiempozero;
		if (movEna)
		{
			GUItiempo.text = Mathf.RoundToInt(tiempo).ToString();
		}
		Vector3 position = balon.transform.position;
		position.y = portero1.transform.position.y;
		// portero1 faces the ball unless it is within 7 of (38,2,0) with x below 33; then it faces
		// porteria2.
		if (Vector3.Distance(new Vector3(38f, 2f, 0f), portero1.transform.position) >= 7f || portero1.transform.position.x >= 33f)
		{
			portero1.transform.LookAt(position);
		}
		else
		{
			portero1.transform.LookAt(porteria2.transform);
		}
		portero1.rigidbody.AddForce(deltax, 0f, deltay);
		Vector3 position2 = portero1.transform.position;
		position2.y = 2.35f;
		portero1.transform.position = position2;
		Vector3 position3 = portero2.transform.position;
		position3.y = 2.35f;
		portero2.transform.position = position3;
		// CPU chase: when the CPU is more than 5 from the ball but closer to it than the player,
		// it faces the ball (or the player once past x -34) and pushes forward.
		if (movEna && !(Vector3.Distance(portero2.transform.position, balon.transform.position) <= 5f) && !(Vector3.Distance(portero2.transform.position, balon.transform.position) >= Vector3.Distance(balon.transform.position, portero1.transform.position)))
		{
			if (portero2.transform.position.x <= -34f)
			{
				portero2.transform.LookAt(portero1.transform);
			}
			else
			{
				portero2.transform.LookAt(position);
			}
			portero2.rigidbody.AddRelativeForce(0f, 0f, fuerza2);
		}
		else if (movEna && !(Vector3.Distance(portero2.transform.position, balon.transform.position) > 5f))
		{
			portero2.transform.LookAt(porteria1.transform);
			Vector3 vector = porteria1.transform.position - portero2.transform.position;
			if (SeleccionModo.music == 0)
			{
				audio.PlayOneShot(audios[0]);
			}
			// Runs every physics step while the CPU is within 5 of the ball. Example x force: mass
			// 0.3, rangofuerza 5 and a random 3 give 0.2*5*8*3 = 24. Lift is a random 0 to 119
			// plus five times the ball's height.
			balon.rigidbody.AddForce(balon.rigidbody.mass / 1.5f * rangofuerza * 8f * UnityEngine.Random.Range(2f, rangofuerza), UnityEngine.Random.Range(0, 120) + balon.transform.position.y * 5f, vector.z * UnityEngine.Random.Range(-rangofallo, rangofallo));
		}
		else if (movEna && !(Vector3.Distance(new Vector3(-38f, 2f, 0f), portero2.transform.position) <= 10f))
		{
			if (Balon.m1 > Balon.m2)
			{
				portero2.transform.LookAt(new Vector3(-38f, 2.35f, 0f));
				portero2.rigidbody.AddRelativeForce(0f, 0f, fuerza2 * 1.2f);
			}
			else
			{
				portero2.transform.LookAt(position);
				portero2.rigidbody.AddRelativeForce(0f, 0f, fuerza2 * 1.2f);
			}
		}
		else if (movEna && Vector3.Distance(new Vector3(-38f, 2f, 0f), portero2.transform.position) <= 10f && !(Vector3.Distance(new Vector3(-38f, 2f, 0f), portero2.transform.position) <= 5.5f))
		{
			if (Balon.m1 > Balon.m2)
			{
				portero2.transform.LookAt(porteria1.transform);
				portero2.rigidbody.AddRelativeForce(0f, 0f, -fuerza2);
			}
			else
			{
				portero2.transform.LookAt(position);
				portero2.rigidbody.AddRelativeForce(0f, 0f, fuerza2 * 1.2f);
			}
		}
		else if (movEna && !(Vector3.Distance(new Vector3(-38f, 2f, 0f), portero2.transform.position) >= 5.5f))
		{
			if (Balon.m1 > Balon.m2)
			{
				if (!(balon.transform.position.z <= 3f))
				{
					portero2.rigidbody.AddForce(0f, 7f, 30f);
				}
				else if (!(balon.transform.position.z >= -3f))
				{
					portero2.rigidbody.AddForce(0f, 7f, -30f);
				}
				portero2.transform.LookAt(porteria1.transform);
			}
			else
			{
				portero2.transform.LookAt(position);
				portero2.rigidbody.AddRelativeForce(0f, 0f, fuerza2 * 1.2f);
			}
		}
		// Clamps x and z velocity to plus or minus vel, leaving y free. The same is done for
		// portero2 with vel2.
		if (!(portero1.rigidbody.velocity.x <= vel))
		{
			Vector3 velocity = portero1.rigidbody.velocity;
			velocity.x = vel;
			portero1.rigidbody.velocity = velocity;
		}
		if (!(portero1.rigidbody.velocity.z <= vel))
		{
			Vector3 velocity2 = portero1.rigidbody.velocity;
			velocity2.z = vel;
			portero1.rigidbody.velocity = velocity2;
		}
		if (!(portero1.rigidbody.velocity.x >= 0f - vel))
		{
			Vector3 velocity3 = portero1.rigidbody.velocity;
			velocity3.x = -vel;
			portero1.rigidbody.velocity = velocity3;
		}
		if (!(portero1.rigidbody.velocity.z >= 0f - vel))
		{
			Vector3 velocity4 = portero1.rigidbody.velocity;
			velocity4.z = -vel;
			portero1.rigidbody.velocity = velocity4;
		}
		if (!(portero2.rigidbody.velocity.x <= vel2))
		{
			Vector3 velocity5 = portero2.rigidbody.velocity;
			velocity5.x = vel2;
			portero2.rigidbody.velocity = velocity5;
		}
		if (!(portero2.rigidbody.velocity.z <= vel2))
		{
			Vector3 velocity6 = portero2.rigidbody.velocity;
			velocity6.z = vel2;
			portero2.rigidbody.velocity = velocity6;
		}
		if (!(portero2.rigidbody.velocity.x >= 0f - vel2))
		{
			Vector3 velocity7 = portero2.rigidbody.velocity;
			velocity7.x = -vel2;
			portero2.rigidbody.velocity = velocity7;
		}
		if (!(portero2.rigidbody.velocity.z >= 0f - vel2))
		{
			Vector3 velocity8 = portero2.rigidbody.velocity;
			velocity8.z = -vel2;
			portero2.rigidbody.velocity = velocity8;
		}
		// Kick on release within 6: force scales by 70*(7-d), so d=4 gives 210 times the offset.
		// Upward force is damped to 0.2 plus a random 0 to 399. Clearing touch1 makes the kick
		// fire once.
		if (touch1.phase == TouchPhase.Ended && !(Vector3.Distance(portero1.transform.position, balon.transform.position) >= 6f))
		{
			Vector3 tiro = balon.transform.position - portero1.transform.position;
			tiro *= 70f * (7f - Vector3.Distance(portero1.transform.position, balon.transform.position));
			balon.rigidbody.AddForce(tiro.x, tiro.y * 0.2f + UnityEngine.Random.Range(0, 400), tiro.z);
			audio.volume = 1f;
			if (SeleccionModo.music == 0)
			{
				audio.PlayOneShot(audios[0]);
			}
			touch1 = default(Touch);
		}
		// A player that is off screen is put back at its own end (x 34 or -34) and stopped.
		if (!portero1.transform.renderer.isVisible)
		{
			Vector3 position4 = portero1.transform.position;
			position4.x = 34;
			portero1.transform.position = position4;
			Vector3 position5 = portero1.transform.position;
			position5.y = 2.05f;
			portero1.transform.position = position5;
			Vector3 position6 = portero1.transform.position;
			position6.z = 0;
			portero1.transform.position = position6;
			portero1.rigidbody.velocity = Vector3.zero;
		}
		if (!portero2.transform.renderer.isVisible)
		{
			Vector3 position7 = portero2.transform.position;
			position7.x = -34;
			portero2.transform.position = position7;
			Vector3 position8 = portero2.transform.position;
			position8.y = 2.05f;
			portero2.transform.position = position8;
			Vector3 position9 = portero2.transform.position;
			position9.z = 0;
			portero2.transform.position = position9;
			portero2.rigidbody.velocity = Vector3.zero;
		}
		// Dribble: while x is below 26 and the ball is 5 to 7 away during a drag, the ball is
		// pulled toward a point 5.5 ahead of portero1 with 5.6 times the offset.
		if (!(portero1.transform.position.x >= 26f) && !(Vector3.Distance(balon.transform.position, portero1.transform.position) >= 7f) && !(Vector3.Distance(balon.transform.position, portero1.transform.position) <= 5f) && touch1.phase == TouchPhase.Moved)
		{
			Vector3 arrastre = portero1.transform.position + portero1.transform.forward * 5.5f - balon.transform.position;
			arrastre *= 5.6f;
			balon.rigidbody.AddForce(arrastre.x, 0f, arrastre.z);
		}
		// Shows the shot indicator while holding within kicking range.
		if ((touch1.phase == TouchPhase.Moved || touch1.phase == TouchPhase.Stationary) && !(Vector3.Distance(portero1.transform.position, balon.transform.position) >= 6f))
		{
			indTiro1.enabled = true;
		}
		else
		{
			indTiro1.enabled = false;
		}
		if (Input.touchCount == 0)
		{
			touch1 = default(Touch);
		}
		// After 90 s play freezes and the result is written every physics step until 93 s. A 3–1
		// player win adds 15*2 = 30 to the stored money and raises the level, and a draw adds 10.
		if (!(tiempo <= 90f))
		{
			movEna = false;
			if (!(tiempo <= 93f))
			{
				Application.LoadLevel(2);
			}
			if (Balon.m1 > Balon.m2)
			{
				GUItiempo.text = "CPU Wins";
			}
			else if (Balon.m1 < Balon.m2)
			{
				GUItiempo.text = "Player Wins";
				PlayerPrefs.SetInt("nivel", Seleccion1P.nivel + 1);
				PlayerPrefs.SetInt("dinero", Shop.dinero + 15 * (Balon.m2 - Balon.m1));
			}
			else
			{
				GUItiempo.text = "Draw";
				PlayerPrefs.SetInt("dinero", Shop.dinero + 10);
			}
		}
	}
}
