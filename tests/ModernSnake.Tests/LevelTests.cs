/*
 * Plays levels 14 and 19: winning stores the time and unlocks the next level, and level 19 ends
 * once its clock passes 60.
 */
using UnityEngine;
using Xunit;

public class LevelTests : Partida
{
	[Fact]
	public void GanarGuardaElTiempoYAbreElSiguiente()
	{
		Jugar("Level14");
		Assert.True(Hasta(() => Func.ganar, 2000, () => Guiar(new Vector2(22, 22))));
		Assert.Equal(Func.tiempo, PlayerPrefs.GetInt("TIEMPO14", -1));
		Assert.Equal(15, PlayerPrefs.GetInt("MAX", 1));
		Ordenar("frames 61");
		Assert.Contains("YOU HAVE COMPLETED LEVEL 14", Pantalla());
		// A scene change waits for the end of the frame that asked for it, so two frames are run;
		// index 0 is the menu.
		Ordenar("click Dibujante.iconos[2]", "frames 2");
		Assert.Equal(0, Application.loadedLevel);
		Assert.Contains("ads: hidden", salida.ToString());
	}

	[Fact]
	public void ElNivel19AcabaALos60Segundos()
	{
		Jugar("Level19");
		Vector2[] destinos = { new Vector2(4, 4), new Vector2(25, 25) };
		int i = 0;
		Hasta(() => Func.muerto || Func.tiempo == 60, 4000, () =>
		{
			if (Func.s.posiciones[0] == destinos[i]) i = 1 - i;
			Guiar(destinos[i]);
		});
		Assert.False(Func.muerto);
		Assert.True(Hasta(() => Func.muerto, 130, () => Guiar(destinos[i])));
		Assert.Equal(61, Func.tiempo);
	}
}
