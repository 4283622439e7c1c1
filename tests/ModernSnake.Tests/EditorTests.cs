using System.IO;
using UnityEngine;
using Xunit;

public class EditorTests : Partida
{
	[Fact]
	public void ElEditorGuardaYLeeElTablero()
	{
		string archivo = Application.dataPath + "/Resources/PruebaEditor.xml";
		try
		{
			Cargar("CreaEscenarios");
			CreaEscenarios editor = (CreaEscenarios) Motor.componentes[0];
			// Tablero de 10x10 en 1280x720: casillas de 72 píxeles desde x = 280.
			Ordenar("click PARED", "frames 1", "tap 532 324", "frames 1");
			Assert.IsType<Pared>(editor.casillas[3, 4]);

			Ordenar("click GUARDAR", "frames 1");
			// A row is saved as one letter per cell, and the wall at column 3 is the P at index 3.
			Assert.Equal("PCCPCCCCCP", File.ReadAllLines(archivo)[6]);

			Ordenar("click LIBRE", "frames 1", "tap 532 324", "frames 1");
			Assert.IsType<Casilla>(editor.casillas[3, 4]);
			Ordenar("click LEER", "frames 1");
			Assert.IsType<Pared>(editor.casillas[3, 4]);

			// Un editor de otro tamaño lee el tablero de 10x10 y lo dibuja con su medida.
			Programa.Registrar("PruebaEditor", new Vector2(14, 14));
			Cargar("CreaEscenarios");
			editor = (CreaEscenarios) Motor.componentes[0];
			// Un túnel y una llave sin pareja en (12,12) no cuentan en el tablero leído.
			Ordenar("click TUNEL", "frames 1", "tap 922 642", "frames 1", "click LLAVE/PUERTA", "frames 1", "tap 922 642", "frames 1");
			// After LEER the board is 10×10 again, so x 532 and y 324 map to cell (3,4) once more.
			Ordenar("click LEER", "frames 1", "click LIBRE", "frames 1", "tap 532 324", "frames 1");
			Assert.Equal(new Vector2(10, 10), editor.tamano);
			Assert.IsType<Casilla>(editor.casillas[3, 4]);
			// x 388 gives (388 - 280) / 72 = 1.5, which is column 1.
			Ordenar("click TUNEL", "frames 1", "tap 532 324", "frames 1", "click LLAVE/PUERTA", "frames 1", "tap 388 324", "frames 1");
			Assert.IsType<Tunel>(editor.casillas[3, 4]);
			Assert.IsType<Llave>(editor.casillas[1, 4]);
		}
		finally
		{
			// The saved file is removed even when an assertion fails.
			File.Delete(archivo);
		}
	}

	[Fact]
	public void ElEditorEnlazaTunelesYLlavesAunqueHayaOtrasCasillasEntreMedias()
	{
		Cargar("CreaEscenarios");
		CreaEscenarios editor = (CreaEscenarios) Motor.componentes[0];
		// El primer túnel se pisa con una pared: el siguiente empieza otro par, que salta una pared.
		Ordenar("click TUNEL", "frames 1", "tap 388 108", "frames 1", "click PARED", "frames 1", "tap 388 108", "frames 1",
			"click TUNEL", "frames 1", "tap 532 108", "frames 1", "click PARED", "frames 1", "tap 676 108", "frames 1",
			"click TUNEL", "frames 1", "tap 820 108", "frames 1");
		Assert.Equal(new Vector2(7, 1), ((Tunel) editor.casillas[3, 1]).salida);
		Assert.Equal(new Vector2(3, 1), ((Tunel) editor.casillas[7, 1]).salida);

		// y 252 maps to row 3. The key at column 1 is cleared, so the key at column 3 pairs with
		// the door at column 7, across the Malo at column 5.
		Ordenar("click LLAVE/PUERTA", "frames 1", "tap 388 252", "frames 1", "click LIBRE", "frames 1", "tap 388 252", "frames 1",
			"click LLAVE/PUERTA", "frames 1", "tap 532 252", "frames 1", "click MALO", "frames 1", "tap 676 252", "frames 1",
			"click LLAVE/PUERTA", "frames 1", "tap 820 252", "frames 1");
		Assert.IsType<Puerta>(editor.casillas[7, 3]);
		Assert.Equal(new Vector2(7, 3), ((Llave) editor.casillas[3, 3]).puerta);
	}
}
