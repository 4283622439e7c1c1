/*
 * A level editor for a grid of cells. Start sizes square cells to fill the screen height, centres
 * the grid horizontally, fills it with floor cells and walls the border. Each OnGUI frame draws a
 * kind selector on the right and shows every cell as a button; clicking a cell replaces it with
 * the selected kind. Tunnels and key/door are placed in pairs: the first click is remembered and
 * the second click links the two. GUARDAR writes the grid to archivo through XmlParser, and LEER
 * reads it back and recomputes the layout.
 */
using UnityEngine;
using System.Collections;

public class CreaEscenarios : MonoBehaviour {

	public GUISkin skin;
	public Vector2 tamano;
	public Casilla[,] casillas;
	public string archivo;
	public Vector2 ultimo;
	/// <summary>
	/// ultimoTunel and ultimaLlave hold the first half of a tunnel pair or key/door pair that is
	/// still waiting for its partner.
	/// </summary>
	public Vector2 ultimoTunel;
	public Vector2 ultimaLlave;
	/// <summary>
	/// True while a tunnel waits for its partner at ultimoTunel; cleared once the two are linked.
	/// </summary>
	public bool salida = false;
	/// <summary>
	/// True while a key at ultimaLlave waits for its door.
	/// </summary>
	public bool puerta = false;
	float caben;
	/// <summary>
	/// Cell side in pixels, which is screen height divided by the row count, e.g. 600 / 30 = 20.
	/// </summary>
	float grosor;
	/// <summary>
	/// Left margin that centres the grid, e.g. (1024 - 20 * 30) / 2 = 212; inicioy works the same
	/// way and comes to 0 when the rows fill the height.
	/// </summary>
	float iniciox;
	float inicioy;
	private static string[] togglesName;
	/// <summary>
	/// Indexed by the kind placed: 0 floor, 1 wall, 2 Malo, 3 tunnel, 4 door, 5 key, 6 bottle, 7
	/// invisible.
	/// </summary>
	public Texture2D[] tex;
	private int sel=0;

	public Hashtable texturas;

	// Use this for initialization
	void Start () {
		caben = tamano.y;
		grosor = Screen.height / caben;
		iniciox = (Screen.width - grosor * tamano.x) / 2;
		inicioy = (Screen.height - grosor * tamano.y) / 2;
		casillas = new Casilla[(int)tamano.x, (int)tamano.y];
		for (int j = 0; j < tamano.x; j++) {
			for (int v = 0; v < tamano.y; v++) {
				Casilla c = new Casilla();
				c.tex = this.tex[0];
				c.pos = new Vector2(j, v);
				casillas [j, v] = c;
			}
		}
		// A single Pared object fills every border cell and overwrites the floor cells just
		// created; corner cells are written twice.
		Pared p = new Pared();
		p.tex = this.tex[1];
		for (int m = 0; m < tamano.y; m++){
			casillas[0, m] = p;
			casillas[(int) tamano.x-1, m] = p;
		}
		for (int n = 0; n < tamano.x; n++){
			casillas[n, 0] = p;
			casillas[n, (int) tamano.y-1] = p;
		}
		// The label order must match the case numbers in DibujaCasillas, because the selected
		// index picks the case.
		togglesName = new string[7];     
		togglesName[0] = "LIBRE";	
		togglesName[1] = "PARED";
		togglesName[2] = "MALO";
		togglesName[3] = "TUNEL";
		togglesName[4] = "LLAVE/PUERTA";
		togglesName[5] = "BOTELLA";
		togglesName[6] = "INVISIBLE";
		CrearTabla ();
	}

	/// <summary>
	/// Maps kind names to texture resource names, which LEER needs to rebuild textures;
	/// Hashtable.Add throws if a key is repeated.
	/// </summary>
	public virtual void CrearTabla(){
		texturas = new Hashtable ();
		texturas.Add ("Pared", "Pared2");
		texturas.Add ("Libre", "Suelo2");
		texturas.Add ("Malo", "Malo32");
		texturas.Add ("Manzana", "Manzana32");
		texturas.Add ("Tunel", "Tunel32");
		texturas.Add ("Llave", "Llave32");
		texturas.Add ("Puerta", "Puerta32");
		texturas.Add ("Botella", "Botella32");
		texturas.Add ("Invisible", "Invisible");
	}
	
	void OnGUI () {
		GUI.skin = skin;
		// The selector sits in a 100-pixel strip at the right edge of the screen.
		GUILayout.BeginArea (new Rect(Screen.width-100, 0, 100, Screen.height));
		sel = ToggleList(sel);
		GUILayout.EndArea();
		DibujaCasillas();
		if (GUI.Button(new Rect(0, 0, 100, 100), "GUARDAR")) {
			Tablero t = new Tablero();
			t.tamano = tamano;
			// The Tablero shares this grid array rather than a copy of it.
			t.casillas = casillas;
			XmlParser.SalvarTablero(t, archivo);
			print("DONE");
		}
		if (GUI.Button(new Rect(0, 100, 100, 100), "LEER")) {
			// Replaces the grid and its size, redoes the layout from Start, and drops any pending
			// pair so it cannot be linked into the new grid.
			Tablero t = XmlParser.LeerTablero(archivo, texturas);
			casillas = t.casillas;
			tamano = t.tamano;
			caben = tamano.y;
			grosor = Screen.height / caben;
			iniciox = (Screen.width - grosor * tamano.x) / 2;
			inicioy = (Screen.height - grosor * tamano.y) / 2;
			salida = false;
			puerta = false;
		}
	}
	
	// Shows the list of toggles
	public static int ToggleList(int selected) 
	{
		// selection using toggles with manual layout
		selected = (selected < 0) ? 0:(selected >= togglesName.Length) ? togglesName.Length - 1:selected;

		GUILayout.BeginVertical();
		for(var index = 0; index < togglesName.Length; ++index) 
		{
			// The comparison uses the running value of selected, so once a clicked toggle takes
			// over, later toggles draw unchecked; clicking the active toggle returns false and
			// leaves the selection unchanged.
			bool active = GUILayout.Toggle(selected == index, togglesName[index]);
			if(active) {
				selected = index;
			}
		}
		GUILayout.EndVertical();
		return selected;
	}

	void DibujaCasillas() {
		for (int i = 0; i < tamano.x; i++) {
			for (int j = 0; j < tamano.y; j++) {
				if (GUI.Button(new Rect (iniciox+grosor*i, inicioy+grosor*j, grosor, grosor), casillas[i, j].tex)){
					switch (sel){
					case 0: 
						casillas[i, j] = new Casilla();
						casillas[i, j].tex = this.tex[0];						
						break;
					case 1:
						casillas[i, j] = new Pared();
						casillas[i, j].tex = this.tex[1];
						break;
					case 2:
						casillas[i, j] = new Malo();
						casillas[i, j].tex = this.tex[2];
						break;
					case 3:
						casillas[i, j] = new Tunel();
						casillas[i, j].tex = this.tex[3];
						// A second tunnel links both ways only if the first cell is still a Tunel.
						// For example, clicking (3,4) and then (10,2) sets each tunnel's salida to
						// the other. Otherwise this tunnel becomes the pending one.
						if (salida && casillas[(int) ultimoTunel.x, (int) ultimoTunel.y] is Tunel){
							print("ULT="+ultimoTunel);
							((Tunel) casillas[i, j]).salida = ultimoTunel;
							print("SAL="+((Tunel) casillas[i, j]).salida);

							((Tunel) casillas[(int) ultimoTunel.x, (int) ultimoTunel.y]).salida = new Vector2(i,j);
							print("ENT="+i+" "+j);
							salida = false;
						}
						else{
							salida = true;
							ultimoTunel = new Vector2(i, j);
						}
						break;
					case 4:
						// The pending key is looked up again; if that cell has been overwritten,
						// as yields null and this click places a new key instead of a door.
						Llave llave = puerta ? casillas[(int) ultimaLlave.x, (int) ultimaLlave.y] as Llave : null;
						if (llave != null){
							casillas[i, j] = new Puerta();
							casillas[i, j].tex = this.tex[4];
							puerta = false;
							// Only the key records the link, by storing its door's position.
							llave.puerta = new Vector2(i,j);
						}
						else{
							casillas[i, j] = new Llave();
							casillas[i, j].tex = this.tex[5];
							puerta = true;
							ultimaLlave = new Vector2(i, j);
						}
						break;
					case 5:
						casillas [i, j] = new Botella();
						casillas [i, j].tex = this.tex[6];
						break;
					case 6:
						casillas [i, j] = new Invisible();
						casillas [i, j].tex = this.tex[7];
						break;
					}
					ultimo = new Vector2(i, j);
				}
			}
		}
	}
}
