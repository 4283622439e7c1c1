using System;
using System.IO;
using UnityEngine;
using Xunit;

// El motor guarda su estado en campos estáticos: las pruebas van una tras otra.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Juega a través del player: sus escenas, sus órdenes y lo que imprime.
public abstract class Partida : IDisposable
{
	/// <summary>
	/// pasos[d] is the step for direction d, in the same order as the arrow indices.
	/// </summary>
	protected static readonly Vector2[] pasos = { new Vector2(1, 0), new Vector2(0, 1), new Vector2(-1, 0), new Vector2(0, -1) };
	protected StringWriter salida = new StringWriter();
	TextWriter consola = Console.Out;

	protected Partida()
	{
		// Each test gets a fresh data folder, which Dispose deletes.
		Application.persistentDataPath = Directory.CreateTempSubdirectory("snake").FullName;
		Console.SetOut(salida);
		// Every test starts with the editor set to PruebaEditor at 10×10, since an earlier test
		// may have changed it.
		Programa.Registrar("PruebaEditor", new Vector2(10, 10));
	}

	public void Dispose()
	{
		Console.SetOut(consola);
		Directory.Delete(Application.persistentDataPath, true);
	}

	protected Funcionalidad Func { get { return (Funcionalidad) Motor.componentes[0]; } }

	protected void Ordenar(params string[] lineas)
	{
		foreach (string linea in lineas) Programa.Ejecutar(linea);
	}

	protected string Pantalla()
	{
		return string.Join("\n", Motor.pantalla);
	}

	protected void Cargar(string escena)
	{
		Motor.Cargar(Motor.Indice(escena));
		Ordenar("frames 1");
	}

	// Carga la escena de juego y pulsa el botón de empezar.
	protected void Jugar(string escena)
	{
		Cargar(escena);
		Ordenar("click Funcionalidad.iconos[0]", "frames 1");
		Assert.True(Func.activo);
	}

	// Corre fotogramas hasta que se cumple la condición; cada uno puede ir precedido de una acción.
	protected bool Hasta(Func<bool> condicion, int fotogramas, Action antes = null)
	{
		// The condition is checked before each frame. If the budget runs out, the method returns
		// false rather than throwing.
		for (int i = 0; i < fotogramas && !condicion(); i++)
		{
			antes?.Invoke();
			Ordenar("frames 1");
		}
		return condicion();
	}

	protected bool Libre(Vector2 p)
	{
		Tablero t = Func.t;
		if (p.x < 0 || p.y < 0 || p.x >= t.tamano.x || p.y >= t.tamano.y) return false;
		string clase = t.casillas[(int) p.x, (int) p.y].GetType().Name;
		// Only walls, invisible walls, doors, enemies and the snake's own body count as blocked.
		// Tunnels, keys, bottles and apples count as free.
		return clase != "Pared" && clase != "Invisible" && clase != "Puerta" && clase != "Malo" && !Func.s.posiciones.Contains(p);
	}

	// Como un jugador: pulsa la flecha que acerca la cabeza al destino sin chocar ni dar la vuelta.
	protected void Guiar(Vector2 destino)
	{
		Serpiente s = Func.s;
		int mejor = -1;
		float distancia = float.MaxValue;
		for (int d = 0; d < 4; d++)
		{
			Vector2 p = s.posiciones[0] + pasos[d];
			// This is the Manhattan distance plus 0.5 for turning, so ties keep the current
			// direction.
			float dist = Math.Abs(p.x - destino.x) + Math.Abs(p.y - destino.y) + (d == s.direccion ? 0 : 0.5f);
			// The reverse of the head's direction is never chosen. If no neighbour is free, no
			// arrow is pressed.
			if (d != (s.direcciones[0] + 2) % 4 && Libre(p) && dist < distancia)
			{
				mejor = d;
				distancia = dist;
			}
		}
		if (mejor >= 0 && mejor != s.direccion) Ordenar("click Dibujante.flechas[" + mejor + "]");
	}

	protected Vector2 Manzana()
	{
		// It throws if no apple is among dibujables.
		return Func.dibujables.Find(c => c is Manzana).pos;
	}
}
