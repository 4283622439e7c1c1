/*
 * Saves a small board with every cell type to XML and reads it back, checking each cell's type,
 * position and link.
 */
using System;
using System.Collections;
using System.IO;
using UnityEngine;
using Xunit;

public class XmlParserTests
{
	[Fact]
	public void UnTableroGuardadoSeLeeIgual()
	{
		string datos = Application.dataPath;
		// Not a Partida, so the test points dataPath at its own temp folder and the finally block
		// restores it.
		Application.dataPath = Directory.CreateTempSubdirectory("assets").FullName;
		try
		{
			Directory.CreateDirectory(Application.dataPath + "/Resources");
			// Indexing by (x + y) % 8 over the 8x3 board puts all eight types in use.
			Type[] clases = { typeof(Casilla), typeof(Pared), typeof(Malo), typeof(Tunel), typeof(Llave), typeof(Puerta), typeof(Botella), typeof(Invisible) };
			Tablero t = new Tablero { tamano = new Vector2(8, 3), casillas = new Casilla[8, 3] };
			for (int x = 0; x < 8; x++)
				for (int y = 0; y < 3; y++)
					t.casillas[x, y] = (Casilla) Activator.CreateInstance(clases[(x + y) % 8]);
			// A tunnel and a key with set targets check that their links round-trip too.
			t.casillas[3, 0] = new Tunel { salida = new Vector2(6, 2) };
			t.casillas[4, 0] = new Llave { puerta = new Vector2(5, 0) };

			XmlParser.SalvarTablero(t, "Prueba");
			Tablero leido = XmlParser.LeerTablero("Prueba", new Hashtable());

			Assert.Equal(t.tamano, leido.tamano);
			for (int x = 0; x < 8; x++)
				for (int y = 0; y < 3; y++)
				{
					Assert.IsType(t.casillas[x, y].GetType(), leido.casillas[x, y]);
					Assert.Equal(new Vector2(x, y), leido.casillas[x, y].pos);
				}
			Assert.Equal(new Vector2(6, 2), ((Tunel) leido.casillas[3, 0]).salida);
			Assert.Equal(new Vector2(5, 0), ((Llave) leido.casillas[4, 0]).puerta);
		}
		finally
		{
			Directory.Delete(Application.dataPath, true);
			Application.dataPath = datos;
		}
	}
}
