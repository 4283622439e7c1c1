// Stand-in for the Unity engine's services (not Unity's code): application, screen, time, touches,
// random numbers, PlayerPrefs kept in a file, and Resources read from src/Assets/Resources.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;

namespace UnityEngine
{
	public static class Application
	{
		public static string dataPath = BuscarAssets();
		public static string persistentDataPath;
		public static int loadedLevel;
		public static int targetFrameRate;

		static string BuscarAssets()
		{
			for (DirectoryInfo d = new DirectoryInfo(AppContext.BaseDirectory); d != null; d = d.Parent)
				if (Directory.Exists(Path.Combine(d.FullName, "src", "Assets"))) return Path.Combine(d.FullName, "src", "Assets");
			return null;
		}

		public static void LoadLevel(int indice) { Motor.pendiente = indice; }
		public static void LoadLevel(string nombre) { Motor.pendiente = Motor.Indice(nombre); }

		// No hay navegador aquí: la URL se imprime en una línea propia.
		public static void OpenURL(string url) { Console.WriteLine(url); }
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 1280 by 720 in this stub, where Unity reports the real screen or window size.
		/// </summary>
		public static int width = 1280;
		public static int height = 720;
	}

	public static class Time
	{
		public static float time;
	}

	public static class Input
	{
		// Unity cuenta los toques desde abajo a la izquierda.
		public static Touch[] touches
		{
			get { return Motor.toque.HasValue ? new[] { new Touch { position = new Vector2(Motor.toque.Value.x, Screen.height - Motor.toque.Value.y) } } : new Touch[0]; }
		}
	}

	public static class Random
	{
		static System.Random azar = new System.Random();

		public static int Range(int min, int max) { return azar.Next(min, max); }
	}

	public static class Mathf
	{
		public static int RoundToInt(float f) { return (int) Math.Round(f); }
	}

	public static class Debug
	{
		public static void Log(object mensaje) { Console.WriteLine(mensaje); }
	}

	public static class WWW
	{
		public static string EscapeURL(string texto) { return WebUtility.UrlEncode(texto); }
	}

	public static class Handheld
	{
		/// <summary>
		/// Does nothing in this stub, while Unity shows the device's activity indicator on mobile.
		/// </summary>
		public static void StartActivityIndicator() { }
	}

	/// <summary>
	/// Holds only ints, kept as key=value lines in PlayerPrefs.txt and written only by Save, unlike
	/// Unity, which also stores floats and strings in platform storage.
	/// </summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, int> valores;
		static string ruta;

		static Dictionary<string, int> Valores()
		{
			string archivo = Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");
			if (archivo != ruta)
			{
				ruta = archivo;
				valores = new Dictionary<string, int>();
				if (File.Exists(archivo))
					foreach (string linea in File.ReadAllLines(archivo))
					{
						string[] partes = linea.Split('=');
						valores[partes[0]] = int.Parse(partes[1]);
					}
			}
			return valores;
		}

		public static int GetInt(string clave, int defecto = 0)
		{
			return Valores().TryGetValue(clave, out int valor) ? valor : defecto;
		}

		public static void SetInt(string clave, int valor) { Valores()[clave] = valor; }

		public static void Save()
		{
			List<string> lineas = new List<string>();
			foreach (KeyValuePair<string, int> par in Valores()) lineas.Add(par.Key + "=" + par.Value);
			File.WriteAllLines(ruta, lineas);
		}
	}

	public static class Resources
	{
		public static Object Load(string ruta, Type tipo = null)
		{
			string archivo = Path.Combine(Application.dataPath, "Resources", ruta);
			if (tipo != typeof(TextAsset) && File.Exists(archivo + ".png"))
			{
				Texture2D tex = new Texture2D(0, 0, TextureFormat.ARGB32, false);
				tex.name = Path.GetFileName(ruta);
				tex.LoadImage(File.ReadAllBytes(archivo + ".png"));
				return tex;
			}
			if (tipo != typeof(Texture2D) && File.Exists(archivo + ".xml"))
				return new TextAsset { name = Path.GetFileName(ruta), text = File.ReadAllText(archivo + ".xml") };
			return null;
		}
	}
}
