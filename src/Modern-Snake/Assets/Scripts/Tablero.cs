using UnityEngine;
/**
 * Clase de la que cuelgan los distintos tipos de tablero
 **/
[System.Serializable]
public class Tablero {
	
	/***
	 ****
	 * Atributos del tablero
	 ****
	 ***/
	public Vector2 tamano;
	public Casilla[,] casillas;
	Serpiente serpiente;
	public int manzanas;
	public int malos;
	public int obstaculos;

	/***
	 ****
	 * Métodos de la clase
	 ****
	 ***/
	public void SetSerpiente(Serpiente s){
		serpiente = s;
	}
	
	public void Inicializar(){
		for(int i = 0; i < tamano.x; i++){

			for(int j = 0; j < tamano.y; j++){
				
				// Only logs every cell. casillas must already be filled to tamano, or this throws.
				Debug.Log(casillas[i,j].ToString());
				
			}
		}


		
	}
	
	//Método que comprueba si la serpiente ha colisionado con los bordes
	public void ComprobarColision(){
		// Only the head is checked. Its coordinates are truncated to cell indices, and a head
		// outside the array throws.
		for(int i = 0; i < 1; i ++){
			casillas[(int)serpiente.posiciones[i].x, (int)serpiente.posiciones[i].y].Colision();
		}
	}
}
