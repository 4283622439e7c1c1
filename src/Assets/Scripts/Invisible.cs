/*
 * Board cell whose collision ends the game through Morir.
 */
using UnityEngine;

public class Invisible : Casilla {

	public override void Colision()
	{
		func.Morir();
	}
}
