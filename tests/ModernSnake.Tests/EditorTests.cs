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
			Assert.Equal("PCCPCCCCCP", File.ReadAllLines(archivo)[6]);

			Ordenar("click LIBRE", "frames 1", "tap 532 324", "frames 1");
			Assert.IsType<Casilla>(editor.casillas[3, 4]);
			Ordenar("click LEER", "frames 1");
			Assert.IsType<Pared>(editor.casillas[3, 4]);
		}
		finally
		{
			File.Delete(archivo);
		}
	}
}
