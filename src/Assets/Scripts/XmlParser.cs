/*
 * Loads a board from an XML text resource and saves one back under Assets/Resources. Reading turns
 * each character of the casillas rows into an instance of the class at the same index in clases,
 * loads its texture through the texturas table, then links tunnels and keys from the tunel and
 * llave elements. Saving maps each cell's class back to its letter and writes those links again.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Xml;

/**
 * Lee y guarda los tableros en XML: el ancho y el alto, una línea de texto por fila
 * con una letra por casilla, y la salida de cada túnel y la puerta de cada llave.
 **/
public class XmlParser {
	/// <summary>
	/// Letter i stands for clases[i], so both lists must keep the same order. A letter not listed
	/// gives index -1, and clases[-1] throws.
	/// </summary>
	const string letras = "CPMTLUBI";
	static readonly Type[] clases = {typeof(Casilla), typeof(Pared), typeof(Malo), typeof(Tunel), typeof(Llave), typeof(Puerta), typeof(Botella), typeof(Invisible)};

	public static Tablero LeerTablero(string archivo, Hashtable texturas){
		XmlDocument doc = new XmlDocument();
		doc.LoadXml(((TextAsset) Resources.Load(archivo, typeof(TextAsset))).text);
		XmlElement raiz = doc.DocumentElement;
		Tablero t = new Tablero();
		t.tamano = new Vector2(Entero(raiz, "ancho"), Entero(raiz, "alto"));
		t.casillas = new Casilla[(int) t.tamano.x, (int) t.tamano.y];
		// Splitting on any whitespace lets rows be indented. Row y must hold at least ancho
		// letters.
		string[] filas = raiz["casillas"].InnerText.Split(new char[] {'\n', '\r', ' ', '\t'}, StringSplitOptions.RemoveEmptyEntries);
		for (int y = 0; y < t.tamano.y; y++){
			for (int x = 0; x < t.tamano.x; x++){
				Casilla c = (Casilla) Activator.CreateInstance(clases[letras.IndexOf(filas[y][x])]);
				// A plain Casilla is looked up in texturas as Libre, and any subclass by its class
				// name.
				string nombre = c.GetType() == typeof(Casilla) ? "Libre" : c.GetType().Name;
				c.pos = new Vector2(x, y);
				c.tex = (Texture2D) Resources.Load("Texturas/" + texturas[nombre], typeof(Texture2D));
				t.casillas[x, y] = c;
			}
		}
		// The cell at x,y must already be a Tunel from the letters, or the cast throws.
		foreach (XmlElement e in raiz.GetElementsByTagName("tunel"))
			((Tunel) t.casillas[Entero(e, "x"), Entero(e, "y")]).salida = new Vector2(Entero(e, "sx"), Entero(e, "sy"));
		foreach (XmlElement e in raiz.GetElementsByTagName("llave"))
			((Llave) t.casillas[Entero(e, "x"), Entero(e, "y")]).puerta = new Vector2(Entero(e, "px"), Entero(e, "py"));
		return t;
	}

	public static void SalvarTablero(Tablero t, string archivo){
		XmlDocument doc = new XmlDocument();
		XmlElement raiz = doc.CreateElement("tablero");
		raiz.SetAttribute("ancho", "" + (int) t.tamano.x);
		raiz.SetAttribute("alto", "" + (int) t.tamano.y);
		doc.AppendChild(raiz);
		string filas = "\n";
		for (int y = 0; y < t.tamano.y; y++){
			for (int x = 0; x < t.tamano.x; x++)
				filas += letras[Array.IndexOf(clases, t.casillas[x, y].GetType())];
			filas += "\n";
		}
		raiz.AppendChild(doc.CreateElement("casillas")).InnerText = filas;
		for (int y = 0; y < t.tamano.y; y++){
			for (int x = 0; x < t.tamano.x; x++){
				if (t.casillas[x, y] is Tunel)
					Enlace(raiz, "tunel", x, y, "sx", "sy", ((Tunel) t.casillas[x, y]).salida);
				if (t.casillas[x, y] is Llave)
					Enlace(raiz, "llave", x, y, "px", "py", ((Llave) t.casillas[x, y]).puerta);
			}
		}
		doc.Save(Application.dataPath + "/Resources/" + archivo + ".xml");
	}

	static void Enlace(XmlElement raiz, string tipo, int x, int y, string ax, string ay, Vector2 destino){
		XmlElement e = (XmlElement) raiz.AppendChild(raiz.OwnerDocument.CreateElement(tipo));
		e.SetAttribute("x", "" + x);
		e.SetAttribute("y", "" + y);
		e.SetAttribute(ax, "" + (int) destino.x);
		e.SetAttribute(ay, "" + (int) destino.y);
	}

	/// <summary>
	/// A missing or non-numeric attribute makes int.Parse throw.
	/// </summary>
	static int Entero(XmlElement e, string atributo){
		return int.Parse(e.GetAttribute(atributo));
	}
}
