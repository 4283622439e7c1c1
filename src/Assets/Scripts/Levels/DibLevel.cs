/*
 * Dibujante whose DibujarPuntuacion override draws nothing; it also holds a GUIContent field.
 */
using UnityEngine;

public class DibLevel : Dibujante {
	public GUIContent contenido;

	public override void DibujarPuntuacion()
	{
		
	}
}
