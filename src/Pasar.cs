/*
 * Resets the shared story level to 1, stretches the texture to fill the screen, then loads the
 * next scene after one second.
 */
using UnityEngine;
using System.Collections;

public class Pasar : MonoBehaviour {
	
	public GUITexture gui;
	
	IEnumerator Start () {
		Seleccion1P.nivel = 1;
		
		gui.pixelInset = new Rect(gui.pixelInset.x, gui.pixelInset.y, Screen.width, gui.pixelInset.height);
		gui.pixelInset = new Rect(gui.pixelInset.x, gui.pixelInset.y, gui.pixelInset.width, Screen.height);

		yield return new WaitForSeconds(1);
		Application.LoadLevel (Application.loadedLevel + 1);
	}
}
