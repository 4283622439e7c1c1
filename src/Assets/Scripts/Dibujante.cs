/*
 * Draws the running game and turns touches into snake commands, working from the Funcionalidad in
 * func, which owns the snake, the board, the draw list and the game-state flags. Start derives
 * every size from the screen: the cell side is the screen height over the row count, and iniciox
 * is all the horizontal space the board leaves free. A third of that space lies left of the board
 * and the rest holds the buttons. A coroutine counts seconds while play is active. Update steers
 * or fires from touch regions, and OnGUI draws the background, cells, snake, controls and data,
 * then the menu or the end-of-game buttons.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class Dibujante : MonoBehaviour {
	/// <summary>
	/// s and t are cached from func in Start, so func must already hold them by then.
	/// </summary>
	protected Serpiente s;
	protected Tablero t;
	protected float caben;
	protected float grosor;
	protected float iniciox;
	protected float inicioy;
	protected float offset;
	public Texture2D texBot;
	public GUISkin[] skinBot; 
	public Texture2D[] flechas;
	public Funcionalidad func;
	float tammanx;
	float tammany;
	float tambutx;
	float butx;
	/// <summary>
	/// While set, the leave-game dialog replaces the menu buttons.
	/// </summary>
	bool alerta = false;

	public Texture2D[] iconos;
	public Texture2D ManTex;

	// Use this for initialization

	int tiempo;
	Texture2D terreno;

	public virtual void Start () {
		Application.targetFrameRate = 60;
		tiempo = 0;
		// These are integer divisions, e.g. width 1024 gives tambutx 113 and butx 768 - 56 = 712.
		tambutx = Screen.width/9;

		butx = Screen.width * 3 / 4 - Screen.width / 18;


		s = func.s;
		t = func.t;
		caben = t.tamano.y;
		grosor = Screen.height / caben;
		// This is not halved, unlike in the editor: for 1024x600 with 30 rows, grosor is 20 and
		// iniciox is 424, so the board starts at 424 / 3 ≈ 141.
		iniciox = (Screen.width - grosor * t.tamano.x);
		inicioy = (Screen.height - grosor * t.tamano.y) / 2;
		// With iniciox 424, offset is 21.2 and each apple-counter side is 141.3 - 21.2 ≈ 120.
		offset = iniciox/20;
		tammanx = iniciox / 3f - offset;
		tammany = iniciox / 3f - offset;

		StartCoroutine(Cronometro());
		terreno = func.terreno;

		CalculaSize ();
	}

	/// <summary>
	/// Counts whole seconds, but only while func.activo is set, so paused time is not counted.
	/// </summary>
	IEnumerator Cronometro(){
		while (true){
			if (func.activo){
				tiempo ++;
			}
			yield return new WaitForSeconds(1);
		}
	}

	void CalculaSize(){
		// Font sizes scale with screen height, e.g. 600 / 40 gives a button size of 15.
		skinBot [0].button.fontSize = Screen.height / 40;
		skinBot [0].label.fontSize = Screen.height / 35;
		skinBot [0].box.fontSize = Screen.height / 32;
	}

	// Update is called once per frame
	void Update () {
		// Input.touches uses a bottom-left origin, so rectangles near y = 0 lie at the bottom of
		// the screen, where Controles draws the arrows; if several touches hit, the later one
		// wins.
		if (func.activo) {		
			foreach (Touch t in Input.touches) {
				//can't get backwards
				if (new Rect (0, iniciox * 1 / 3, iniciox / 2, iniciox / 2).Contains (t.position) && s.direcciones [0] != 1) {
					s.direccion = 3;
				}
				//can't get backwards
				if (new Rect (0, 0, iniciox / 2, iniciox / 3).Contains (t.position) && s.direcciones [0] != 3) {
					s.direccion = 1;
				}
				//can't get backwards
				if (new Rect (Screen.width - iniciox * 2 / 3 - iniciox / 6, 0, iniciox / 3 + iniciox / 6, iniciox / 3 + iniciox / 3).Contains (t.position) && s.direcciones [0] != 0) {
					s.direccion = 2;
				}
				//can't get backwards
				if (new Rect (Screen.width - iniciox / 3, 0, iniciox / 3, iniciox / 3 + iniciox / 3).Contains (t.position) && s.direcciones [0] != 2) {
					s.direccion = 0;
				}
				// The shoot area lies just above the upper-left arrow and responds only while the
				// snake is armed and no shot is in flight.
				if (func.s.arma && !func.s.disparando){
					if (new Rect(0, iniciox*5/6, iniciox/2, iniciox/3+ iniciox / 6).Contains (t.position)) {
						func.s.Disparar();
					}
				}
			}
		}
	}
	
	// Dibuja el tablero y la serpiente
	void OnGUI () {
		// iconos[3] covers the whole screen; terreno is a square of screen height behind the
		// board, so cells missing from the draw list show it through.
		GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), iconos [3]);
		GUI.DrawTexture(new Rect(iniciox/3, inicioy, Screen.height, Screen.height), terreno);

		// skinBot[0] is the default skin, [1] is for the pause panel and [2] is for the arrows;
		// each switch is restored to [0] afterwards.
		GUI.skin = skinBot [0];
		DibujaTablero ();
		DibujarSerpiente ();
		if (func.activo) {
			Controles ();
		}
		DibujarDatos ();
		// There are three states: playing, dead or won. A dead player can reload the current
		// level, and a win returns to scene 0.
		if (!func.ganar & !func.muerto) {
			DibujarPuntuacion();
			DibujarMenu ();
		} else if (func.muerto) {
			if (func.clasica){
				func.MostrarSocial();
			}
			if (GUI.Button (new Rect (butx, func.buty, tambutx, func.tambuty), iconos [4])) {
				AdvertismentHandler.HideAds ();
				StartCoroutine(Menu.Load(Application.loadedLevel));
			}
		} else if (func.ganar) {
			func.MostrarSocial();
			if (GUI.Button (new Rect (butx, func.buty, tambutx, func.tambuty), iconos [2])) {
				AdvertismentHandler.HideAds ();
				StartCoroutine(Menu.Load(0));
			}
		}
	}

	void DibujarMenu(){
		if (alerta) {
			MostrarAlerta();
		} else {
			if (func.parado) {
				GUI.skin = skinBot[1];
				func.DibujarParado ();
				GUI.skin = skinBot [0];
			} else if (GUI.Button (new Rect (Screen.width - iniciox / 3f + offset / 2, offset / 2, iniciox / 3f - offset, iniciox / 3f - offset), iconos [1]) && !func.muerto) {
				func.activo = !func.activo;
				func.parado = !func.parado;
			}
			
			// Stops play and shows the leave dialog on the following frames.
			if (GUI.Button (new Rect (Screen.width - iniciox * 2f / 3f + offset, offset / 2, iniciox / 3f - offset, iniciox / 3f - offset), iconos [0])) {
				func.activo = false;
				alerta = true;
			}
		}
	}

	public void DibujarDatos(){
		func.DibujarDatos ();
	}

	public virtual void DibujarPuntuacion(){
		DibujarManzanas ();
	}

	void DibujarManzanas() {
		GUI.DrawTexture (new Rect (offset / 2, offset / 2, tammanx, tammany), ManTex);
		GUI.Label (new Rect (offset / 2, offset / 2 + tammany / 10, tammanx, tammany), func.t.manzanas + "");
	}

	void DibujarSerpiente(){
		if (s.disparando) {
			// s.tex[36] is the shot sprite, drawn at the shot's own position.
			GUI.DrawTexture (new Rect (iniciox / 3 + grosor * s.d.pos.x, inicioy + grosor * s.d.pos.y, grosor, grosor), s.tex [36]);
		}

		// s.comiendo is the segment index that shows a swallowed item; when it is 0, or while
		// animacion is set, the open-mouth head is drawn.
		if (s.comiendo != 0 && !s.animacion) {
			DibujaCabeza();
		}
		else{
			DibujaCabezaCom();
		}
		
		// Only indexes 1 to Count-2 are body segments; the head and tail are drawn separately, so
		// a two-cell snake has no body.
		for (int i = 1; i < s.posiciones.Count-1; i++) {
			if (s.comiendo != i){
				DibujaCuerpo (i);
			}
			else{
				DibujaCuerpoCom(i);
			}
		}
	
		DibujaCola ();
	}

	void DibujaTablero(){
		// Only cells listed in dibujables are drawn; any other cell shows the terreno background.
		for (int i = 0; i < func.dibujables.Count; i++) {
			Casilla c = func.dibujables[i];
			GUI.DrawTexture (new Rect (iniciox/3 + grosor * c.pos.x, inicioy + grosor * c.pos.y, grosor, grosor), c.tex);
		}
	}


	void Controles(){
		GUI.skin = skinBot [2];
		// These buttons only draw the arrows; their return values are ignored, because Update
		// reads the touches itself.
		GUI.Button (new Rect (0, Screen.height-iniciox*2/3, iniciox / 3, iniciox/3), flechas[3]);
		GUI.Button (new Rect (0, Screen.height - iniciox / 3, iniciox / 3, iniciox / 3), flechas[1]);
		GUI.Button (new Rect (Screen.width - iniciox*2/3, Screen.height - iniciox/2, iniciox / 3, iniciox / 3), flechas[2]);
		GUI.Button (new Rect (Screen.width - iniciox / 3, Screen.height - iniciox/2, iniciox / 3, iniciox/3), flechas[0]);
		if (func.s.arma && !func.s.disparando){
			GUI.Button (new Rect (0, Screen.height-iniciox*4/3, iniciox/3, iniciox/3), flechas[4]);
		}
		GUI.skin = skinBot[0];
	}

	void DibujaCabeza() {
		// Normal sprites come in blocks of five per direction: head d*5, straight 1+d*5, tail
		// 2+d*5, and the two bends at 3 and 4. For example, the head for direction 2 is s.tex[10].
		GUI.DrawTexture (new Rect (iniciox/3 + grosor*s.posiciones[0].x, inicioy + grosor*s.posiciones[0].y, grosor, grosor), s.tex[s.direcciones[0]*5]);
	}

	void DibujaCabezaCom() {
		GUI.DrawTexture (new Rect (iniciox/3 + grosor*s.posiciones[0].x, inicioy + grosor*s.posiciones[0].y, grosor, grosor), s.tex[20+s.direcciones[0]*4]);
	}

	void DibujaCola() {
		if (s.posiciones.Count > 1){
			// The tail takes the direction of the segment ahead of it, e.g. with 5 positions it
			// uses direcciones[3]; direcciones is indexed by segment like posiciones.
			GUI.DrawTexture (new Rect (iniciox/3 + grosor*s.posiciones[s.posiciones.Count-1].x, inicioy + grosor*s.posiciones[s.posiciones.Count-1].y, grosor, grosor), s.tex[2+5*s.direcciones[s.direcciones.Count-2]]);
		}
	}

	void DibujaCuerpo(int i){
		// A segment is straight when it shares the direction of the segment ahead (i-1); otherwise
		// the pair of directions picks one of its two bend sprites.
		if (s.direcciones[i - 1] == s.direcciones[i]) {
			GUI.DrawTexture (new Rect (iniciox/3 + grosor*s.posiciones[i].x, inicioy + grosor*s.posiciones[i].y, grosor, grosor), s.tex[1+s.direcciones[i]*5]);
		}
		else{
			switch (s.direcciones[i]){
			case 0: 
				if (s.direcciones[i-1] == 1){
					GUI.DrawTexture(new Rect(iniciox/3 + grosor * s.posiciones[i].x, inicioy + grosor * s.posiciones[i].y, grosor, grosor), s.tex[4]);
				}else{
					GUI.DrawTexture(new Rect(iniciox/3 + grosor * s.posiciones[i].x, inicioy + grosor * s.posiciones[i].y, grosor, grosor), s.tex[3]);
				}
				break;
			case 1:
				if (s.direcciones[i-1] == 0){
					GUI.DrawTexture(new Rect(iniciox/3 + grosor * s.posiciones[i].x, inicioy + grosor * s.posiciones[i].y, grosor, grosor), s.tex[8]);
				}else{
					GUI.DrawTexture(new Rect(iniciox/3 + grosor * s.posiciones[i].x, inicioy + grosor * s.posiciones[i].y, grosor, grosor), s.tex[9]);
				}
				break;
			case 2:
				if (s.direcciones[i-1] == 1){
					GUI.DrawTexture(new Rect(iniciox/3 + grosor * s.posiciones[i].x, inicioy + grosor * s.posiciones[i].y, grosor, grosor), s.tex[13]);
				}else{
					GUI.DrawTexture(new Rect(iniciox/3 + grosor * s.posiciones[i].x, inicioy + grosor * s.posiciones[i].y, grosor, grosor), s.tex[14]);
				}
				break;
			case 3:
				if (s.direcciones[i-1] == 0){
					GUI.DrawTexture(new Rect(iniciox/3 + grosor * s.posiciones[i].x, inicioy + grosor * s.posiciones[i].y, grosor, grosor), s.tex[19]);
				}else{
					GUI.DrawTexture(new Rect(iniciox/3 + grosor * s.posiciones[i].x, inicioy + grosor * s.posiciones[i].y, grosor, grosor), s.tex[18]);
				}
				break;
			}
		}
	}

	void DibujaCuerpoCom(int i){
		if (s.direcciones[i - 1] == s.direcciones[i]) {
			// Eating sprites come in blocks of four from 20: head 20+d*4, straight 21+d*4, and
			// bends at +2 and +3, e.g. 30 and 31 for direction 2.
			GUI.DrawTexture (new Rect (iniciox/3 + grosor*s.posiciones[i].x, inicioy + grosor*s.posiciones[i].y, grosor, grosor), s.tex[21+s.direcciones[i]*4]);
		}
		else{
			switch (s.direcciones[i]){
			case 0: 
				if (s.direcciones[i-1] == 1){
					GUI.DrawTexture(new Rect(iniciox/3 + grosor * s.posiciones[i].x, inicioy + grosor * s.posiciones[i].y, grosor, grosor), s.tex[23]);
				}else{
					GUI.DrawTexture(new Rect(iniciox/3 + grosor * s.posiciones[i].x, inicioy + grosor * s.posiciones[i].y, grosor, grosor), s.tex[22]);
				}
				break;
			case 1:
				if (s.direcciones[i-1] == 0){
					GUI.DrawTexture(new Rect(iniciox/3 + grosor * s.posiciones[i].x, inicioy + grosor * s.posiciones[i].y, grosor, grosor), s.tex[26]);
				}else{
					GUI.DrawTexture(new Rect(iniciox/3 + grosor * s.posiciones[i].x, inicioy + grosor * s.posiciones[i].y, grosor, grosor), s.tex[27]);
				}
				break;
			case 2:
				if (s.direcciones[i-1] == 1){
					GUI.DrawTexture(new Rect(iniciox/3 + grosor * s.posiciones[i].x, inicioy + grosor * s.posiciones[i].y, grosor, grosor), s.tex[30]);
				}else{
					GUI.DrawTexture(new Rect(iniciox/3 + grosor * s.posiciones[i].x, inicioy + grosor * s.posiciones[i].y, grosor, grosor), s.tex[31]);
				}
				break;
			case 3:
				if (s.direcciones[i-1] == 0){
					GUI.DrawTexture(new Rect(iniciox/3 + grosor * s.posiciones[i].x, inicioy + grosor * s.posiciones[i].y, grosor, grosor), s.tex[35]);
				}else{
					GUI.DrawTexture(new Rect(iniciox/3 + grosor * s.posiciones[i].x, inicioy + grosor * s.posiciones[i].y, grosor, grosor), s.tex[34]);
				}
				break;
			}
		}
	}

	public void MostrarAlerta(){
		GUI.Box (func.boxparadoRect, string.Empty);
		GUILayout.BeginArea (new Rect(func.boxparadox, func.boxparadoy, func.boxparadoTamx, func.boxparadoTamy/3));
		GUILayout.FlexibleSpace ();
		GUILayout.Label ("DO YOU WANT TO LEAVE THE GAME?");
		GUILayout.FlexibleSpace ();
		GUILayout.EndArea ();
		// Leaving loads scene 0 at once; the other button closes the dialog and resumes play only
		// if the game was not already paused.
		if (GUI.Button (new Rect (func.boxparadox + func.boxparadoTamx / 2 - offset - func.tambut, func.boxparadoy+func.boxparadoTamy*5/12-func.tambut/2, func.tambut, func.tambut), iconos [0])) {
			Application.LoadLevel (0);
		}
		if (GUI.Button (new Rect (func.boxparadox + func.boxparadoTamx / 2 + offset, func.boxparadoy+func.boxparadoTamy*5/12-func.tambut/2, func.tambut, func.tambut), iconos [4])) {
			alerta = false;
			if (!func.parado){
				func.activo = true;
			}
		}
	}
}
