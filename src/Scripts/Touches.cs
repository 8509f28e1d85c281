/// <summary>
/// Drives two players on one touch screen. Touches left of the column `pan` steer portero1 and
/// touches at or right of it steer portero2. Update sorts the touches into touch1 and touch2 and
/// turns each frame's finger movement into forces in deltax, deltay, deltax2 and deltay2.
/// FixedUpdate reads those fields to push and speed-limit both objects, kick or drag balon, and
/// toggle the indicators. Start keeps input off for four seconds before it sets movEna.
/// </summary>
[System.Serializable]
public class Touches : UnityEngine.MonoBehaviour
{
	private UnityEngine.Touch touch1;
	private UnityEngine.Touch touch2;
	public UnityEngine.GameObject portero1;
	public UnityEngine.GameObject portero2;
	public UnityEngine.GameObject balon;
	/// <summary>
	/// Limit on the absolute x and z velocity of each portero, enforced in FixedUpdate.
	/// </summary>
	public float vel;
	public UnityEngine.AudioClip[] audios;
	/// <summary>
	/// Screen x coordinate that separates the two players' halves.
	/// </summary>
	private int pan;
	public float altura;
	private UnityEngine.Vector3 fi1;
	private UnityEngine.Vector3 fi2;
	private bool movEna;
	public UnityEngine.GameObject cam;
	/// <summary>
	/// Shown only while touch1 is held or moving and portero1 is within 6 units of balon; indTiro2
	/// does the same for touch2.
	/// </summary>
	public UnityEngine.GUITexture indTiro1;
	public UnityEngine.GUITexture indTiro2;
	private float deltax;
	private float deltay;
	private float deltax2;
	private float deltay2;
	public virtual System.Collections.IEnumerator Start()
	{
		Balon.m1 = 0;
		Balon.m2 = 0;
		// A 1024-pixel-wide screen gives 400, a 480-pixel screen gives 240, and a 600-pixel screen
		// gives 300.
		if (UnityEngine.Screen.width > 700)
			pan = 400;
		else if (UnityEngine.Screen.width < 500)
			pan = 240;
		else
			pan = UnityEngine.Screen.width / 2;
		movEna = false;
		yield return new UnityEngine.WaitForSeconds(4f);
		audio.volume = 0.6f;
		// Requires audios to hold at least two clips: index 1 plays here and index 0 plays on each
		// kick.
		audio.PlayOneShot(audios[1]);
		movEna = true;
	}
	
	public virtual void Update()
	{
		// Reset every frame, so the pause set further down lasts only while both fingers stay on
		// one side.
		UnityEngine.Time.timeScale = 1f;
		if (UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.Escape))
			UnityEngine.Application.LoadLevel(1);
		else
		{
			// A single touch claims its side and clears the other, so the idle player's stale
			// touch cannot keep pushing.
			if (UnityEngine.Input.touchCount == 1 && movEna)
			{
				if (UnityEngine.Input.touches[0].position.x < pan)
				{
					touch1 = UnityEngine.Input.touches[0];
					touch2 = default(UnityEngine.Touch);
				}
				else
				{
					touch2 = UnityEngine.Input.touches[0];
					touch1 = default(UnityEngine.Touch);
				}
			}
			else if (UnityEngine.Input.touchCount == 2 && movEna)
			{
				if (UnityEngine.Input.touches[0].position.x < pan)
					touch1 = UnityEngine.Input.touches[0];
				else
					touch2 = UnityEngine.Input.touches[0];
				if (UnityEngine.Input.touches[1].position.x < pan)
					touch1 = UnityEngine.Input.touches[1];
				else
					touch2 = UnityEngine.Input.touches[1];
				// When both fingers are on the same side, physics freezes for this frame and both
				// touches are cleared.
				if (UnityEngine.Input.touches[0].position.x < pan && UnityEngine.Input.touches[1].position.x < pan || UnityEngine.Input.touches[0].position.x >= pan && UnityEngine.Input.touches[1].position.x >= pan)
				{
					UnityEngine.Time.timeScale = 0f;
					touch1 = default(UnityEngine.Touch);
					touch2 = default(UnityEngine.Touch);
				}
			}
		}
		// Each delta is a force: a 10-pixel move gives 10 × 120 × SeleccionModo.valor. A jump of
		// 80 pixels or more is ignored, and the previous force value stays. A cleared touch has
		// zero delta, so it gives zero force.
		if (touch1.deltaPosition.x < 80 && touch1.deltaPosition.x > -80)
			deltax = touch1.deltaPosition.x * 120 * SeleccionModo.valor;
		if (touch1.deltaPosition.y < 80 && touch1.deltaPosition.y > -80)
			deltay = touch1.deltaPosition.y * 120 * SeleccionModo.valor;
		if (touch2.deltaPosition.x < 80 && touch2.deltaPosition.x > -80)
			deltax2 = touch2.deltaPosition.x * 120 * SeleccionModo.valor;
		if (touch2.deltaPosition.y < 80 && touch2.deltaPosition.y > -80)
			deltay2 = touch2.deltaPosition.y * 120 * SeleccionModo.valor;
	}
	
	public virtual void FixedUpdate()
	{
		UnityEngine.Vector3 objetivo = balon.transform.position;
		// Levels the look target so LookAt only turns the object horizontally.
		objetivo.y = portero1.transform.position.y;
		// Near its own end (within 7 units of (-38, 2, 0) and past x = -33), portero1 faces
		// portero2 instead of the ball.
		if (UnityEngine.Vector3.Distance(new UnityEngine.Vector3(-38f, 2f, 0f), portero1.transform.position) < 7 && portero1.transform.position.x < -33)
			portero1.transform.LookAt(portero2.transform);
		else
			portero1.transform.LookAt(objetivo);
		if (UnityEngine.Vector3.Distance(new UnityEngine.Vector3(38f, 2f, 0f), portero2.transform.position) < 7 && portero2.transform.position.x > 33)
			portero2.transform.LookAt(portero1.transform);
		else
			portero2.transform.LookAt(objetivo);
		portero1.rigidbody.AddForce(deltax, 0f, deltay);
		portero2.rigidbody.AddForce(deltax2, 0f, deltay2);

		// Pins both objects to height 2.35 after the forces, so they only move in the x–z plane.
		UnityEngine.Vector3 posicion = portero1.transform.position;
		posicion.y = 2.35f;
		portero1.transform.position = posicion;
		posicion = portero2.transform.position;
		posicion.y = 2.35f;
		portero2.transform.position = posicion;

		UnityEngine.Vector3 velocidad;
		// Clamps each horizontal component separately. With vel = 10, a velocity of (14, 0, -12)
		// becomes (10, 0, -10).
		if (portero1.rigidbody.velocity.x > vel)
		{
			velocidad = portero1.rigidbody.velocity;
			velocidad.x = vel;
			portero1.rigidbody.velocity = velocidad;
		}
		if (portero1.rigidbody.velocity.z > vel)
		{
			velocidad = portero1.rigidbody.velocity;
			velocidad.z = vel;
			portero1.rigidbody.velocity = velocidad;
		}
		if (portero1.rigidbody.velocity.x < -vel)
		{
			velocidad = portero1.rigidbody.velocity;
			velocidad.x = -vel;
			portero1.rigidbody.velocity = velocidad;
		}
		if (portero1.rigidbody.velocity.z < -vel)
		{
			velocidad = portero1.rigidbody.velocity;
			velocidad.z = -vel;
			portero1.rigidbody.velocity = velocidad;
		}
		if (portero2.rigidbody.velocity.x > vel)
		{
			velocidad = portero2.rigidbody.velocity;
			velocidad.x = vel;
			portero2.rigidbody.velocity = velocidad;
		}
		if (portero2.rigidbody.velocity.z > vel)
		{
			velocidad = portero2.rigidbody.velocity;
			velocidad.z = vel;
			portero2.rigidbody.velocity = velocidad;
		}
		if (portero2.rigidbody.velocity.x < -vel)
		{
			velocidad = portero2.rigidbody.velocity;
			velocidad.x = -vel;
			portero2.rigidbody.velocity = velocidad;
		}
		if (portero2.rigidbody.velocity.z < -vel)
		{
			velocidad = portero2.rigidbody.velocity;
			velocidad.z = -vel;
			portero2.rigidbody.velocity = velocidad;
		}

		// Lifting the finger within 6 units of balon kicks it. The scale is 70 × (7 − distance),
		// so at distance 4 the offset is multiplied by 210. Height gets only 0.2 of that, plus a
		// random 0 to 399. The touch is then cleared so one release kicks once.
		if (touch1.phase == UnityEngine.TouchPhase.Ended && UnityEngine.Vector3.Distance(portero1.transform.position, balon.transform.position) < 6)
		{
			UnityEngine.Vector3 tiro = balon.transform.position - portero1.transform.position;
			tiro = tiro * 70 * (7 - UnityEngine.Vector3.Distance(portero1.transform.position, balon.transform.position));
			balon.rigidbody.AddForce(tiro.x, tiro.y * 0.2f + UnityEngine.Random.Range(0, 400), tiro.z);
			audio.volume = 1f;
			audio.PlayOneShot(audios[0]);
			touch1 = default(UnityEngine.Touch);
		}
		if (touch2.phase == UnityEngine.TouchPhase.Ended && UnityEngine.Vector3.Distance(portero2.transform.position, balon.transform.position) < 6)
		{
			UnityEngine.Vector3 tiro = balon.transform.position - portero2.transform.position;
			tiro = tiro * 70 * (7 - UnityEngine.Vector3.Distance(portero2.transform.position, balon.transform.position));
			balon.rigidbody.AddForce(tiro.x, tiro.y * 0.2f + UnityEngine.Random.Range(0, 400), tiro.z);
			audio.volume = 1f;
			audio.PlayOneShot(audios[0]);
			touch2 = default(UnityEngine.Touch);
		}

		// An object that no camera renders is reset to its starting spot with zero velocity.
		if (!portero1.renderer.isVisible)
		{
			portero1.transform.position = new UnityEngine.Vector3(-34f, 2.05f, 0f);
			portero1.rigidbody.velocity = UnityEngine.Vector3.zero;
		}
		if (!portero2.renderer.isVisible)
		{
			portero2.transform.position = new UnityEngine.Vector3(34f, 2.05f, 0f);
			portero2.rigidbody.velocity = UnityEngine.Vector3.zero;
		}

		// A held, still finger outside x = -26 pulls balon toward a point 5.5 units in front of
		// portero1. The pull only acts while balon is between 5 and 7 units away. The force is 5.6
		// times the gap, in x and z only.
		if (portero1.transform.position.x > -26 && UnityEngine.Vector3.Distance(balon.transform.position, portero1.transform.position) < 7 && UnityEngine.Vector3.Distance(balon.transform.position, portero1.transform.position) > 5 && touch1.phase == UnityEngine.TouchPhase.Stationary)
		{
			UnityEngine.Vector3 arrastre = portero1.transform.position + portero1.transform.forward * 5.5f - balon.transform.position;
			arrastre *= 5.6f;
			balon.rigidbody.AddForce(arrastre.x, 0f, arrastre.z);
		}
		if (portero2.transform.position.x < 26 && UnityEngine.Vector3.Distance(balon.transform.position, portero2.transform.position) < 7 && UnityEngine.Vector3.Distance(balon.transform.position, portero2.transform.position) > 5 && touch2.phase == UnityEngine.TouchPhase.Stationary)
		{
			UnityEngine.Vector3 arrastre = portero2.transform.position + portero2.transform.forward * 5.5f - balon.transform.position;
			arrastre *= 5.6f;
			balon.rigidbody.AddForce(arrastre.x, 0f, arrastre.z);
		}

		indTiro1.enabled = (touch1.phase == UnityEngine.TouchPhase.Stationary || touch1.phase == UnityEngine.TouchPhase.Moved)
			&& UnityEngine.Vector3.Distance(portero1.transform.position, balon.transform.position) < 6;
		indTiro2.enabled = (touch2.phase == UnityEngine.TouchPhase.Stationary || touch2.phase == UnityEngine.TouchPhase.Moved)
			&& UnityEngine.Vector3.Distance(portero2.transform.position, balon.transform.position) < 6;

		// With no fingers down, both touches are cleared. A cleared touch has phase Began, so it
		// cannot trigger a kick, a drag or an indicator.
		if (UnityEngine.Input.touchCount == 0)
		{
			touch1 = default(UnityEngine.Touch);
			touch2 = default(UnityEngine.Touch);
		}
	}
}
