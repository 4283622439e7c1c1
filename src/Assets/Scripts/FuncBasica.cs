/*
 * Classic-mode rules. Awake picks the board file and snake speed from player preferences before
 * base.Awake runs, and Start places the first apple after the base setup. Each apple eaten plays a
 * sound, speeds the snake up by incremento and places another apple.
 */
using UnityEngine;
using System.Collections;

public class FuncBasica : Funcionalidad {
	public float incremento = 0.1f;

	// Use this for initialization
	public override void Start () {
		base.Start ();
		CrearManzana();
	}


	public override void Awake () {
		clasica = true;
		string a;
		if (PlayerPrefs.GetInt ("PAREDES", 1) == 1) {
			a = string.Empty;
		} else {
			a = "Sin";
		}
		// For example, PAREDES 0 with TAMANO 30 gives "BasicoSin30", and the defaults give
		// "Basico30".
		archivo = "Basico" + a + PlayerPrefs.GetInt ("TAMANO", 30);
		s.velocidad = PlayerPrefs.GetInt ("VELOCIDAD", 4);
		base.Awake ();
	}

	public override void CrearTabla ()
	{
		texturas = new Hashtable ();
		texturas.Add ("Manzana", "Manzana32");
		texturas.Add ("Tunel", "Invisible");
		texturas.Add ("Invisible", "Invisible");
		// A COLORES value other than 0, 1 or 2 adds no Pared or Libre entries.
		switch (PlayerPrefs.GetInt ("COLORES", 0)) {
		case 0:
			texturas.Add ("Pared", "Pared");
			texturas.Add ("Libre", "Suelo");
			break;
		case 1:
			texturas.Add ("Pared", "Pared2");
			texturas.Add ("Libre", "Suelo2");
			break;
		case 2:
			texturas.Add ("Pared", "Pared3");
			texturas.Add ("Libre", "Suelo3");
			break;
		}
	}

	public override void CManzana () {
		asource.PlayOneShot(clips [1]);
		s.velocidad += incremento;
		CrearManzana();
	}
}
