// Stand-in for the Unity player and the game's scenes (no scene files exist here): it builds each scene
// in code, fills the scripts' inspector fields with blank placeholders, runs the frames and takes
// commands from standard input: frames N, tap X Y, click NAME, screen.
using System;
using System.Globalization;
using System.IO;
using UnityEngine;

public static class Programa
{
	public static void Main(string[] args)
	{
		// Unity fills persistentDataPath itself and offers no setter. Here it is assigned before
		// any scene is built.
		Application.persistentDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "ModernSnake");
		Directory.CreateDirectory(Application.persistentDataPath);
		if (args.Length > 3)
			Registrar(args[1], new Vector2(int.Parse(args[2]), int.Parse(args[3])));
		else
			Registrar("Escenario", new Vector2(30, 30));
		Motor.Cargar(Motor.Indice(args.Length > 0 ? args[0] : "Menu"));
		string linea;
		while ((linea = Console.ReadLine()) != null) Ejecutar(linea);
		// Como Unity al salir, se guardan las PlayerPrefs.
		PlayerPrefs.Save();
	}

	// Las escenas en el orden de la build: Menu, Basico, Level1 a Level30 y el editor de niveles.
	public static void Registrar(string archivoEditor, Vector2 tamanoEditor)
	{
		Motor.escenas.Clear();
		Motor.escenas.Add(("Menu", EscenaMenu));
		Motor.escenas.Add(("Basico", () => EscenaJuego(new FuncBasica(), new Dibujante())));
		for (int n = 1; n <= Menu.NUMLEVELS; n++)
		{
			Type tipo = typeof(FuncLevel).Assembly.GetType("FuncLevel" + n) ?? typeof(FuncLevel);
			Motor.escenas.Add(("Level" + n, () => EscenaJuego((Funcionalidad) Activator.CreateInstance(tipo), new DibLevel())));
		}
		Motor.escenas.Add(("CreaEscenarios", () => new MonoBehaviour[] { new CreaEscenarios { archivo = archivoEditor, tamano = tamanoEditor, skin = new GUISkin(), tex = Lista("CreaEscenarios.tex", 8, Blanca) } }));
	}

	static MonoBehaviour[] EscenaMenu()
	{
		Menu m = new Menu();
		m.skin = Lista("Menu.skin", 3, () => new GUISkin());
		m.tex = Lista("Menu.tex", 13, Blanca);
		m.texBasico = Lista("Menu.texBasico", 12, Blanca);
		m.texLevels = Lista("Menu.texLevels", 30, Blanca);
		m.clips = Lista("Menu.clips", 1, () => new AudioClip());
		m.asource = new AudioSource();
		return new MonoBehaviour[] { m };
	}

	static MonoBehaviour[] EscenaJuego(Funcionalidad f, Dibujante d)
	{
		f.asource = new AudioSource();
		f.clips = Lista("Funcionalidad.clips", 8, () => new AudioClip());
		f.iconos = Lista("Funcionalidad.iconos", 7, Blanca);
		f.texInicio = Lista("Funcionalidad.texInicio", 1, Blanca)[0];
		f.s.tex = Lista("Serpiente.tex", 37, Blanca);
		f.s.func = f;
		d.func = f;
		d.iconos = Lista("Dibujante.iconos", 5, Blanca);
		d.flechas = Lista("Dibujante.flechas", 5, Blanca);
		d.skinBot = Lista("Dibujante.skinBot", 3, () => new GUISkin());
		d.texBot = Lista("Dibujante.texBot", 1, Blanca)[0];
		d.ManTex = Lista("Dibujante.ManTex", 1, Blanca)[0];
		return new MonoBehaviour[] { f, d };
	}

	static Texture2D Blanca()
	{
		// Every texture field gets a blank 32×32 texture here in place of the scene's assets.
		return new Texture2D(32, 32, TextureFormat.ARGB32, false);
	}

	static T[] Lista<T>(string nombre, int n, Func<T> crear) where T : UnityEngine.Object
	{
		T[] lista = new T[n];
		for (int i = 0; i < n; i++)
		{
			lista[i] = crear();
			lista[i].name = n > 1 ? nombre + "[" + i + "]" : nombre;
		}
		return lista;
	}

	public static void Ejecutar(string linea)
	{
		string[] partes = linea.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (partes.Length == 0) return;
		switch (partes[0])
		{
		case "frames":
			for (int i = int.Parse(partes[1]); i > 0; i--) Motor.Fotograma();
			break;
		case "tap":
			Motor.toque = new Vector2(float.Parse(partes[1], CultureInfo.InvariantCulture), float.Parse(partes[2], CultureInfo.InvariantCulture));
			break;
		case "click":
			Pulsar(linea.Trim().Substring(5).Trim());
			break;
		case "screen":
			foreach (LlamadaGUI l in Motor.pantalla) Console.WriteLine(l);
			break;
		default:
			Console.WriteLine("unknown command: " + partes[0]);
			break;
		}
	}

	// Toca el centro del control de ese nombre dibujado en el último fotograma; si no tiene Rect, lo pulsa por su nombre.
	static void Pulsar(string nombre)
	{
		LlamadaGUI control = Motor.pantalla.FindLast(l => (l.tipo == "Button" || l.tipo == "Toggle") && l.texto == nombre);
		if (control == null)
			Console.WriteLine("no control: " + nombre);
		else if (control.rect.HasValue)
			Motor.toque = new Vector2(control.rect.Value.x + control.rect.Value.width / 2, control.rect.Value.y + control.rect.Value.height / 2);
		else
			Motor.clic = nombre;
	}
}
