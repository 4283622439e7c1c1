// Stand-in for the Unity engine (not Unity's code): the frame loop, the scenes and the coroutines
// that the game's scripts need to run here. The start (stubs/Player) registers the scenes and drives it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
	}

	public class MonoBehaviour : Object
	{
		public void StartCoroutine(IEnumerator rutina)
		{
			Motor.Empezar(rutina);
		}

		public static void print(object mensaje)
		{
			Debug.Log(mensaje);
		}
	}

	public class WaitForSeconds
	{
		public float segundos;

		public WaitForSeconds(float segundos)
		{
			this.segundos = segundos;
		}
	}

	public class WaitForEndOfFrame
	{
	}

	// Una llamada a GUI o GUILayout dibujada en un fotograma.
	public class LlamadaGUI
	{
		public string tipo;
		public Rect? rect;
		public string texto;

		public override string ToString()
		{
			return tipo + (rect.HasValue ? " " + rect.Value : "") + (texto != null ? " " + texto : "");
		}
	}

	public static class Motor
	{
		class Rutina
		{
			public IEnumerator pasos;
			public int fotograma;
			public float despierta;
		}

		// Las escenas en el orden de la build, y cómo se construye cada una.
		public static List<(string nombre, Func<MonoBehaviour[]> construir)> escenas = new List<(string, Func<MonoBehaviour[]>)>();
		public static MonoBehaviour[] componentes = new MonoBehaviour[0];
		// Las llamadas GUI del último fotograma completo.
		public static List<LlamadaGUI> pantalla = new List<LlamadaGUI>();
		// La entrada del próximo fotograma: un toque en coordenadas GUI, o un control pulsado por su nombre.
		public static Vector2? toque;
		public static string clic;
		static int fotograma;
		internal static int? pendiente;
		static List<Rutina> rutinas = new List<Rutina>();
		static List<LlamadaGUI> dibujando = new List<LlamadaGUI>();

		public static int Indice(string nombre)
		{
			return escenas.FindIndex(e => e.nombre == nombre);
		}

		public static void Cargar(int indice)
		{
			rutinas.Clear();
			Application.loadedLevel = indice;
			componentes = escenas[indice].construir();
			foreach (MonoBehaviour c in componentes) Llamar(c, "Awake");
			foreach (MonoBehaviour c in componentes) Llamar(c, "Start");
		}

		public static void Fotograma()
		{
			fotograma++;
			Time.time = fotograma / 60f;
			foreach (MonoBehaviour c in componentes) Llamar(c, "Update");
			foreach (Rutina r in rutinas.ToArray())
				if (r.fotograma < fotograma && Time.time >= r.despierta && !Paso(r)) rutinas.Remove(r);
			dibujando = new List<LlamadaGUI>();
			foreach (MonoBehaviour c in componentes) Llamar(c, "OnGUI");
			pantalla = dibujando;
			toque = null;
			clic = null;
			if (pendiente.HasValue)
			{
				int indice = pendiente.Value;
				pendiente = null;
				Cargar(indice);
			}
		}

		internal static void Empezar(IEnumerator pasos)
		{
			Rutina r = new Rutina { pasos = pasos };
			if (Paso(r)) rutinas.Add(r);
		}

		static bool Paso(Rutina r)
		{
			if (!r.pasos.MoveNext()) return false;
			r.fotograma = fotograma;
			WaitForSeconds espera = r.pasos.Current as WaitForSeconds;
			r.despierta = espera != null ? Time.time + espera.segundos : 0;
			return true;
		}

		// Los mensajes de Unity, públicos o privados, también los que declara privados una clase base.
		static void Llamar(MonoBehaviour c, string mensaje)
		{
			for (Type t = c.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
			{
				MethodInfo m = t.GetMethod(mensaje, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				if (m != null)
				{
					m.Invoke(c, BindingFlags.DoNotWrapExceptions, null, null, null);
					return;
				}
			}
		}

		internal static void Anotar(string tipo, Rect? rect, string texto)
		{
			dibujando.Add(new LlamadaGUI { tipo = tipo, rect = rect, texto = texto });
		}

		// Un control responde a un toque dentro de su Rect o a un clic con su nombre; la entrada se gasta en él.
		internal static bool Control(string tipo, Rect? rect, string nombre)
		{
			Anotar(tipo, rect, nombre);
			bool pulsado = (toque.HasValue && rect.HasValue && rect.Value.Contains(toque.Value)) || (clic != null && clic == nombre);
			if (pulsado)
			{
				toque = null;
				clic = null;
			}
			return pulsado;
		}
	}
}
