using System.Collections.Generic;
using UnityEngine;
using Xunit;

// Las piezas del nivel 30, leídas de su tablero, cada caso en una partida nueva.
public class PiezasTests : Partida
{
	/// <summary>
	/// It returns the first match in the array's enumeration order, or null if there is none.
	/// </summary>
	T Buscar<T>() where T : Casilla
	{
		foreach (Casilla c in Func.t.casillas)
			if (c is T) return (T) c;
		return null;
	}

	// Pone una serpiente de una casilla junto a la pieza, desde una casilla libre, y da un paso hacia ella.
	int Entrar(Vector2 pieza)
	{
		Serpiente s = Func.s;
		int d = 0;
		while (!Libre(new Vector2(pieza.x - pasos[d].x, pieza.y - pasos[d].y))) d++;
		Vector2 cabeza = new Vector2(pieza.x - pasos[d].x, pieza.y - pasos[d].y);
		s.posiciones = new List<Vector2> { cabeza };
		s.direcciones = new List<int> { d };
		s.direccion = d;
		// It waits up to 30 frames for one step or for death.
		Assert.True(Hasta(() => s.posiciones[0] != cabeza || Func.muerto, 30));
		return d;
	}

	[Fact]
	public void ParedesTunelesLlavesMalosYBotella()
	{
		Jugar("Level30");
		Entrar(new Vector2(0, 5));
		Assert.True(Func.muerto);

		Jugar("Level30");
		Entrar(Buscar<Invisible>().pos);
		Assert.True(Func.muerto);

		Jugar("Level30");
		Tunel tunel = Buscar<Tunel>();
		int d = Entrar(tunel.pos);
		// A tunnel puts the head one step past its salida, still moving in the same direction.
		Assert.Equal(tunel.salida + pasos[d], Func.s.posiciones[0]);
		Assert.False(Func.muerto);

		Jugar("Level30");
		Llave llave = Buscar<Llave>();
		Entrar(llave.pos);
		// Taking the key clears both the key tile and its door.
		Assert.Equal(typeof(Casilla), Func.t.casillas[(int) llave.pos.x, (int) llave.pos.y].GetType());
		Assert.Equal(typeof(Casilla), Func.t.casillas[(int) llave.puerta.x, (int) llave.puerta.y].GetType());

		// Los malos no se mueven en sus dos primeros segundos.
		Jugar("Level30");
		Serpiente s = Func.s;
		Vector2 malo = Buscar<Malo>().pos;
		// The Malo sits at index 2, so the cut leaves two segments. Putting it back at index 0
		// must then kill.
		s.posiciones = new List<Vector2> { new Vector2(3, 3), new Vector2(2, 3), malo, new Vector2(1, 3) };
		s.direcciones = new List<int> { 0, 0, 0, 0 };
		s.tiempoant = Time.time;
		Ordenar("frames 1");
		Assert.Equal(2, s.posiciones.Count);
		Assert.Equal(2, s.direcciones.Count);
		Assert.False(Func.muerto);
		s.posiciones.Insert(0, malo);
		s.direcciones.Insert(0, 0);
		Ordenar("frames 1");
		Assert.True(Func.muerto);

		Jugar("Level30");
		Botella botella = Buscar<Botella>();
		Entrar(botella.pos);
		Assert.True(Func.s.arma);
		Assert.Equal(typeof(Casilla), Func.t.casillas[(int) botella.pos.x, (int) botella.pos.y].GetType());
		// Un malo tres casillas por delante, sin nada en medio (un disparo también mata manzanas).
		Casilla[,] casillas = Func.t.casillas;
		foreach (Casilla c in casillas)
			if (c is Malo && c.pos.x > 3 && casillas[(int) c.pos.x - 1, (int) c.pos.y].GetType() == typeof(Casilla)
				&& casillas[(int) c.pos.x - 2, (int) c.pos.y].GetType() == typeof(Casilla) && casillas[(int) c.pos.x - 3, (int) c.pos.y].GetType() == typeof(Casilla))
				malo = c.pos;
		Func.s.posiciones = new List<Vector2> { new Vector2(malo.x - 3, malo.y) };
		Func.s.direcciones = new List<int> { 0 };
		Func.s.direccion = 0;
		Func.s.tiempoant = Time.time;
		// flechas[4] fires the bottle's weapon.
		Ordenar("click Dibujante.flechas[4]", "frames 1");
		Assert.True(Func.s.disparando);
		Assert.True(Hasta(() => !Func.s.disparando, 30));
		// t.malos counts enemies killed.
		Assert.Equal(1, Func.t.malos);
		Assert.IsNotType<Malo>(Func.t.casillas[(int) malo.x, (int) malo.y]);
	}
}
