using UnityEngine;

public class Seleccion1P : MonoBehaviour {
	
	public GUITexture gui;
	public GUITexture pais;
	public GUITexture sho;
	public GUITexture bac;
	public GUITexture res;
	public GUITexture niv;
	
	public float num_cambio;
	
	/// <summary>
	/// Static, so the chosen level survives scene loads.
	/// </summary>
	[System.NonSerialized]
	static public int nivel;
	//nivel de la historia e.g. -> Muere en 6 vas a 1, el dinero g lo conservas pero no desbloqueas hasta que recuperes el nivel.
	[System.NonSerialized]
	static public int nivelGlobal;
	//nivelGlobal ->el máximo alcanzado siempre que no resetees....
	
	public Texture[] banderas;
	public Texture[] niveles;

	private int nivelaux;
			
	public GUIText GuiDinero;
	
	void Start () {
		gui.pixelInset = new Rect(gui.pixelInset.x, gui.pixelInset.y, Screen.width, gui.pixelInset.height);
		gui.pixelInset = new Rect(gui.pixelInset.x, gui.pixelInset.y, gui.pixelInset.width, Screen.height);
		
		sho.color = new Color(sho.color.r, sho.color.g, sho.color.b, 0.4f);
		bac.color = new Color(bac.color.r, bac.color.g, bac.color.b, 0.4f);
				
		// The saved level can only raise nivel, never lower it. A missing key reads as 0 and
		// leaves nivel unchanged.
		nivelaux = PlayerPrefs.GetInt ("nivel");
		Shop.dinero = PlayerPrefs.GetInt ("dinero");
		
		if(nivelaux>nivel)
			nivel = nivelaux;
		
		// nivel is 1-based here, so it must be at least 1. banderas and niveles need at least
		// nivel entries.
		pais.texture = banderas[nivel-1];
		pais.color = new Color(pais.color.r, pais.color.g, pais.color.b, 0.4f);
		niv.texture = niveles[nivel-1];
	}
	
	void Update () {
		
		//Botón atrás móvil
		if(Input.GetKeyUp(KeyCode.Escape)) {
			Application.LoadLevel (1);
		}
		
		else if (Input.touchCount > 0) {
			//Burbuja sobre la foto de la copa
			if(sho.HitTest(Input.GetTouch(0).position) && (Input.touches[0].phase == TouchPhase.Began || Input.touches[0].phase == TouchPhase.Moved)) {
				sho.color = new Color(sho.color.r, sho.color.g, sho.color.b, 0.7f);
			}
			//Entrar en la tienda
			else if(sho.HitTest(Input.GetTouch(0).position) && Input.touches[0].phase == TouchPhase.Ended) {
				sho.color = new Color(sho.color.r, sho.color.g, sho.color.b, 0.5f);
				Application.LoadLevel (3);
			}
			//Burbuja sobre la flecha hacia atrás
			else if(bac.HitTest(Input.GetTouch(0).position) && (Input.touches[0].phase == TouchPhase.Began || Input.touches[0].phase == TouchPhase.Moved)) {
				bac.color = new Color(bac.color.r, bac.color.g, bac.color.b, 0.7f);
			}
			//Vuelve hacia atrás
			else if(bac.HitTest(Input.GetTouch(0).position) && Input.touches[0].phase == TouchPhase.Ended) {
				bac.color = new Color(bac.color.r, bac.color.g, bac.color.b, 0.5f);
				Application.LoadLevel (1);
			}
			//Burbuja sobre el icono del balón
			else if(res.HitTest(Input.GetTouch(0).position) && (Input.touches[0].phase == TouchPhase.Began || Input.touches[0].phase == TouchPhase.Moved)) {
				res.color = new Color(res.color.r, res.color.g, res.color.b, 0.7f);
			}
			//Empieza en nivel 1
			else if(res.HitTest(Input.GetTouch(0).position) && Input.touches[0].phase == TouchPhase.Ended) {
				res.color = new Color(res.color.r, res.color.g, res.color.b, 0.5f);
				// Restarts the story at level 1 and saves it, so Start will not raise it back.
				nivel = 1;
				nivelaux = 1;
				PlayerPrefs.SetInt ("nivel", 1);
				Application.LoadLevel (2);
			}
			//Burbuja sobre la foto del trofeo
			else if(pais.HitTest(Input.GetTouch(0).position) && (Input.touches[0].phase == TouchPhase.Began || Input.touches[0].phase == TouchPhase.Moved)) {
				pais.color = new Color(pais.color.r, pais.color.g, pais.color.b, 0.7f);
			}
			//Comienza la partida en la fase seleccionada
			else if(pais.HitTest(Input.GetTouch(0).position) && Input.touches[0].phase == TouchPhase.Ended) {
				pais.color = new Color(pais.color.r, pais.color.g, pais.color.b, 0.5f);
				// Level n is scene n+4, so levels 1 to 10 are scenes 5 to 14, the range Balon
				// treats as single player.
				Application.LoadLevel (nivel+4);
			}
		}
		else {
			// With no touch the buttons fall back to 0.4 alpha.
			pais.color = new Color(pais.color.r, pais.color.g, pais.color.b, 0.4f);
			sho.color = new Color(sho.color.r, sho.color.g, sho.color.b, 0.4f);
			bac.color = new Color(bac.color.r, bac.color.g, bac.color.b, 0.4f);
		}
		
		// The green channel swings between 0.4 and 0.6, one round trip every 4 seconds.
		num_cambio = Mathf.PingPong (Time.time*0.1f, 0.2f);
		gui.color = new Color(gui.color.r, num_cambio+0.4f, gui.color.b, gui.color.a);
		
		GuiDinero.text = Shop.dinero.ToString();
	}
}
