using UnityEngine;

/**
 * Asigna la funcionalidad de los túneles dada una casilla
 **/
public class Tunel : Casilla {
	/***
	 ****
	 * Atributos del Casilla que se encuentra en la salida 
	 ****
	 ***/
	public Vector2 salida;

	/***
	 ****
	 * Método para realizar la accion de paso por un tunel
	 ****
	 ***/
	public override void Colision(){
		// Direction of travel, taken from the snake's current heading.
		Vector2 dir = Vector2.zero;

		switch(func.s.direccion){
			
		case 0://Derecha
			dir = new Vector2(1,0);
			break;
		case 1://arriba
			dir = new Vector2(0,1);	
			break;
		case 2://izquierda
			dir = new Vector2(-1,0);
			break;
		case 3://abajo
			dir = new Vector2(0,-1);
			break;
			
		}
		
		// Places the head one cell past the exit in that direction. The body follows on later
		// steps.
		func.s.posiciones[0] = salida+dir;
	}
}
