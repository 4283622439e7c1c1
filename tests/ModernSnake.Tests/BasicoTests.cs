/*
 * Plays the classic scene through player commands: steering, eating, dying and sharing with walls
 * on, wrapping round with walls off, and the floor each colour style draws.
 */
using UnityEngine;
using Xunit;

public class BasicoTests : Partida
{
	[Fact]
	public void ConParedesComeChocaYComparte()
	{
		Jugar("Basico");
		Serpiente s = Func.s;
		Ordenar("click Dibujante.flechas[2]", "frames 1");
		Assert.Equal(0, s.direccion);
		Ordenar("click Dibujante.flechas[1]", "frames 1");
		Assert.Equal(1, s.direccion);

		float velocidad = s.velocidad;
		// Guiar clicks the arrow that brings the head nearer the apple, which is looked up again
		// every frame, for at most 3000 frames.
		Assert.True(Hasta(() => Func.t.manzanas == 1, 3000, () => Guiar(Manzana())));
		Assert.Contains("Label (14, 29.9, 158.7, 158.7) 1", Pantalla());
		Assert.True(s.velocidad > velocidad);
		Assert.True(Hasta(() => s.posiciones.Count == 5, 60));

		Assert.True(Hasta(() => Func.muerto, 1000));
		// Time.time runs at 60 frames per second, so 61 frames is just over one second.
		Ordenar("frames 61");
		int largo = s.posiciones.Count;
		Assert.Contains("YOUR SNAKE WAS " + largo + " UNITS LONG", Pantalla());
		Assert.Contains("ads: shown", salida.ToString());
		Ordenar("click Funcionalidad.iconos[1]", "frames 1", "click Funcionalidad.iconos[2]", "frames 1");
		// Partida sends the console to salida, so the share links are read from what the game
		// printed.
		Assert.Contains("http://www.facebook.com/dialog/feed?", salida.ToString());
		Assert.Contains("http://twitter.com/intent/tweet?text=I+have+scored+a+snake+" + largo + "+units+long", salida.ToString());
	}

	[Fact]
	public void SinParedesSaleporElOtroLado()
	{
		PlayerPrefs.SetInt("PAREDES", 0);
		Jugar("Basico");
		Assert.Equal("BasicoSin30", Func.archivo);
		Assert.True(Hasta(() => Func.s.posiciones[0].x == 28, 1000));
		Assert.True(Hasta(() => Func.s.posiciones[0].x != 28, 30));
		// The step out of column 28 lands on column 1, and the snake is still alive.
		Assert.Equal(new Vector2(1, 10), Func.s.posiciones[0]);
		Assert.False(Func.muerto);
	}

	[Fact]
	public void CadaEstiloDibujaSuSuelo()
	{
		Jugar("Basico");
		PlayerPrefs.SetInt("COLORES", 2);
		Jugar("Basico");
		// La cabeza de la serpiente, (8,10), está sobre suelo; la imagen va de abajo arriba.
		int ancho = Func.terreno.width;
		Color32 suelo = Func.terreno.GetPixels32()[(int) (Func.t.tamano.y - 11) * 32 * ancho + 8 * 32];
		Assert.Equal(((Texture2D) Resources.Load("Texturas/Suelo3", typeof(Texture2D))).GetPixels32()[0], suelo);
	}
}
