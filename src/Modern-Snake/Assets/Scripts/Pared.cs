using UnityEngine;
/**
 * Clase para una casilla pared
 **/
public class Pared : Casilla {

	/***
	 ****
	 * Método a llamar cuando pasa algo por una pared
	 ****
	 ***/
	public override void Colision(){
		// Entering a wall cell always kills the snake.
		func.Morir();
	}
}
