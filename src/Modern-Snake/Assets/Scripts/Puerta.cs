using UnityEngine;
/**
 * Cslase de las puertas del juego.
 **/
public class Puerta : Casilla {

	/***
	 ****
	 * Método para ejecutar las acciones de paso por una puerta
	 ****
	 ***/
	public override void Colision(){
		// Doors act like walls: entering one kills the snake.
		func.Morir();
	}
}
