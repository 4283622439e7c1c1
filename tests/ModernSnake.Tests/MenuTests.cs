/*
 * Presses the menu buttons by texture name: a link, the audio switch, the options toggles and the
 * level list.
 */
using UnityEngine;
using Xunit;

public class MenuTests : Partida
{
	[Fact]
	public void ElMenuLlevaAlClasicoYALosNiveles()
	{
		Cargar("Menu");
		Ordenar("click Menu.tex[3]", "frames 1");
		Assert.Contains("https://twitter.com/GameStudioExample", salida.ToString());

		Ordenar("click Menu.tex[4]", "frames 2");
		Assert.Equal(0, PlayerPrefs.GetInt("AUDIO", 1));
		Assert.True(((Menu) Motor.componentes[0]).asource.mute);
		Assert.Contains("Menu.tex[5]", Pantalla());

		Ordenar("click Menu.tex[9]", "frames 2");
		// These toggles come from GUILayout and have no Rect, so click presses them by name.
		Assert.Contains("Toggle LARGE", Pantalla());
		Ordenar("click LARGE", "frames 2", "click WALLS", "frames 2");
		// The defaults passed differ from the expected values, so both asserts prove the toggles
		// were saved.
		Assert.Equal(40, PlayerPrefs.GetInt("TAMANO", 30));
		Assert.Equal(0, PlayerPrefs.GetInt("PAREDES", 1));

		Ordenar("click Menu.tex[10]", "frames 2", "click Menu.tex[8]", "frames 2");
		Assert.Contains("Label LEVEL 1", Pantalla());
		Assert.Contains("Label --:--", Pantalla());
	}
}
