/*
 * Runs the mode menu. Releasing a touch on g1p loads scene 2 and on g2p loads scene 4, while exi
 * or the Escape key quits. Dragging on boli or sens slides a sensitivity knob, and a tap on mus
 * toggles sound. Both settings are read from PlayerPrefs at start and written back before each of
 * those exits. Each frame the knob's x becomes the static valor, and the static music is read by
 * Balon, where 0 lets sounds play. Buttons show alpha 0.7 while pressed, 0.5 on release and 0.4
 * with no touch.
 */
using UnityEngine;

public class SeleccionModo : MonoBehaviour {
	
	public GUITexture gui;
	public GUITexture g1p;
	public GUITexture g2p;
	public GUITexture exi;
	public GUITexture sens;
	public GUITexture boli;
	public GUITexture mus;
	
	public float num_cambio;
	
	[System.NonSerialized]
	static public float valor;
	/// <summary>
	/// 0 means sound on; 1 means off.
	/// </summary>
	[System.NonSerialized]
	static public int music;
	
	void Start () {
		gui.pixelInset = new Rect(gui.pixelInset.x, gui.pixelInset.y, Screen.width, gui.pixelInset.height);
		gui.pixelInset = new Rect(gui.pixelInset.x, gui.pixelInset.y, gui.pixelInset.width, Screen.height);
		
		// The 230 default is overwritten at once by the saved sensib value. With no saved key,
		// GetInt gives 0, and Update clamps the knob to 51 on the first frame.
		boli.pixelInset = new Rect(230, boli.pixelInset.y, boli.pixelInset.width, boli.pixelInset.height);
		sens.pixelInset = new Rect(60, sens.pixelInset.y, sens.pixelInset.width, sens.pixelInset.height);
		boli.pixelInset = new Rect(PlayerPrefs.GetInt ("sensib"), boli.pixelInset.y, boli.pixelInset.width, boli.pixelInset.height);
		music = PlayerPrefs.GetInt ("musica");
		// Green at 0.8 marks sound on (music 0), and 0.2 marks it off.
		mus.color = new Color(mus.color.r, 0.8f, mus.color.b, mus.color.a);
		if(music != 0){
			mus.color = new Color(mus.color.r, 0.2f, mus.color.b, mus.color.a);
		}
		g1p.color = new Color(g1p.color.r, g1p.color.g, g1p.color.b, 0.4f);
		g2p.color = new Color(g2p.color.r, g2p.color.g, g2p.color.b, 0.4f);
		boli.color = new Color(boli.color.r, boli.color.g, boli.color.b, 0.4f);
	}
	
	// Update is called once per frame
	void Update () {
		
		//Botón atrás móvil
		if(Input.GetKeyUp(KeyCode.Escape)) {
			Application.Quit();
			// Stores the knob x and the music flag for the next Start.
			PlayerPrefs.SetInt ("sensib", (int)boli.pixelInset.x);
			PlayerPrefs.SetInt ("musica", music);
		}
		
		else if (Input.touchCount > 0) {
			//Burbuja sobre la foto del modo un jugador
			if(g1p.HitTest(Input.GetTouch(0).position) && (Input.touches[0].phase == TouchPhase.Began || Input.touches[0].phase == TouchPhase.Moved)) {
				g1p.color = new Color(g1p.color.r, g1p.color.g, g1p.color.b, 0.7f);
			}
			//Empieza la partida: tipo campeonato
			else if(g1p.HitTest(Input.GetTouch(0).position) && Input.touches[0].phase == TouchPhase.Ended) {
				g1p.color = new Color(g1p.color.r, g1p.color.g, g1p.color.b, 0.5f);
				PlayerPrefs.SetInt ("sensib", (int)boli.pixelInset.x);
				PlayerPrefs.SetInt ("musica", music);
				Application.LoadLevel (2);
			}
			//Burbuja sobre la foto del multiplayer
			else if(g2p.HitTest(Input.GetTouch(0).position) && (Input.touches[0].phase == TouchPhase.Began || Input.touches[0].phase == TouchPhase.Moved)) {
				g2p.color = new Color(g2p.color.r, g2p.color.g, g2p.color.b, 0.7f);
			}
			//Empieza la partida multijugador
			else if(g2p.HitTest(Input.GetTouch(0).position) && Input.touches[0].phase == TouchPhase.Ended) {
				g2p.color = new Color(g2p.color.r, g2p.color.g, g2p.color.b, 0.5f);
				PlayerPrefs.SetInt ("sensib", (int)boli.pixelInset.x);
				PlayerPrefs.SetInt ("musica", music);
				Application.LoadLevel (4);
			}
			//Burbuja sobre el icono de exit
			else if(exi.HitTest(Input.GetTouch(0).position) && (Input.touches[0].phase == TouchPhase.Began || Input.touches[0].phase == TouchPhase.Moved)) {
				exi.color = new Color(exi.color.r, exi.color.g, exi.color.b, 0.7f);
			}
			//Se sale de la aplicación
			else if(exi.HitTest(Input.GetTouch(0).position) && Input.touches[0].phase == TouchPhase.Ended) {
				exi.color = new Color(exi.color.r, exi.color.g, exi.color.b, 0.5f);
				Application.Quit();
				PlayerPrefs.SetInt ("sensib", (int)boli.pixelInset.x);
				PlayerPrefs.SetInt ("musica", music);
			}
			//Movimiento del cursor para cambiar la sensibilidad
			else if((boli.HitTest(Input.GetTouch(0).position) || sens.HitTest(Input.GetTouch(0).position)) && (Input.touches[0].phase == TouchPhase.Began || Input.touches[0].phase == TouchPhase.Moved)) {
				boli.color = new Color(boli.color.r, boli.color.g, boli.color.b, 0.7f);
				// The knob follows the finger, with its left edge 30 pixels left of the touch.
				boli.pixelInset = new Rect(Input.touches[0].position.x-30, boli.pixelInset.y, boli.pixelInset.width, boli.pixelInset.height);
			}
			else if(mus.HitTest(Input.GetTouch(0).position) && Input.touches[0].phase == TouchPhase.Ended) {
				// Only the values 0 and 1 toggle; any other stored value leaves music as it is.
				// Each release over mus flips it once.
				if(music ==1) {
					mus.color = new Color(mus.color.r, 0.8f, mus.color.b, mus.color.a);
					music = 0;
				}
				else if(music ==0) {
					mus.color = new Color(mus.color.r, 0.2f, mus.color.b, mus.color.a);
					music = 1;
				}
			}
		}
		else {
			// With no touch, the highlights return to 0.4. mus is left alone, so it keeps its
			// on/off colour.
			g1p.color = new Color(g1p.color.r, g1p.color.g, g1p.color.b, 0.4f);
			g2p.color = new Color(g2p.color.r, g2p.color.g, g2p.color.b, 0.4f);
			boli.color = new Color(boli.color.r, boli.color.g, boli.color.b, 0.4f);
			exi.color = new Color(exi.color.r, exi.color.g, exi.color.b, 0.4f);
		}
		
		// PingPong runs from 0 to 0.2 and back, each leg taking 2 seconds, so the background's
		// green swings between 0.4 and 0.6.
		num_cambio = Mathf.PingPong (Time.time*0.1f, 0.2f);
		gui.color = new Color(gui.color.r, num_cambio+0.4f, gui.color.b, gui.color.a);
		
		// Pulls an out-of-range knob back to 51 or 404. Exactly 405 or 50 stay as they are.
		if(boli.pixelInset.x > (405)) {
			boli.pixelInset = new Rect(404, boli.pixelInset.y, boli.pixelInset.width, boli.pixelInset.height);
		}
		else if(boli.pixelInset.x < (50)) {
			boli.pixelInset = new Rect(51, boli.pixelInset.y, boli.pixelInset.width, boli.pixelInset.height);
		}
		
		// Linear map: an x of 51 gives 0.175, 230 gives 1.5, and 404 gives about 3.12.
		valor = (boli.pixelInset.x-30)/120;
	}
}
