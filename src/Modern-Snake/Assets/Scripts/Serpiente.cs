/*
 * Models the grid snake as parallel lists of cell positions and step directions, with the head at
 * index 0. Actualizar moves one cell every 1/velocidad seconds. It drops the tail unless creciendo
 * is set, while ActualizarEsp never drops it, so the snake grows on each of its steps. Both move
 * comiendo one cell toward the tail and keep updating an active shot. ComprobarAutocolision calls
 * func.Morir when the head shares a cell with the body.
 */
using UnityEngine;
using System.Collections.Generic;
/**
 * Clase de la serpiente del juego.
 **/
[System.Serializable]
public class Serpiente {
	
	/***
	 ****
	 * Atributos de la serpiente
	 ****
	 ***/
	public List<Vector2> posiciones;
	public float velocidad;
	public int direccion;
	public List<int> direcciones;

	private float periodo;
	public Texture2D[] tex;
	public int comiendo;
	public bool creciendo;
	public float tiempoant;

	public Funcionalidad func;

	public bool arma;
	public bool disparando;
	public bool animacion;
	public Disparo d;

	
	/***
	 ****
	 * Método para actualizar la serpiente en cada ciclo
	 ****
	 ***/
	public void Actualizar(){
				
		// e.g. velocidad 4 gives one step every 0.25 seconds, counted from tiempoant.
		periodo = 1/velocidad; 

		if(Time.time-tiempoant >= periodo){
			
			Vector2 pos = posiciones[0];
			
			switch(direccion){
			case 0://Derecha
				pos += new Vector2(1,0);
				break;
			case 1://arriba
				pos += new Vector2(0,1);	
				break;
			case 2://izquierda
				pos += new Vector2(-1,0);
				break;
			case 3://abajo
				pos += new Vector2(0,-1);
				break;
			
			}
			// Both lists get a new head, so their indices stay paired.
			posiciones.Insert(0, pos);
			direcciones.Insert(0, direccion);
			
			// Growth lasts one step: skipping the tail removal once makes the snake one cell
			// longer.
			if(creciendo){
				creciendo = false;
			}
			
			else{
				posiciones.RemoveAt(posiciones.Count-1);
				direcciones.RemoveAt(direcciones.Count-1);
			}
			
			// Walks the eaten marker one index per step and clears it to -1 once it reaches the
			// tail.
			if(comiendo>-1){
				if(comiendo != posiciones.Count-1)
					comiendo ++;
				else
					comiendo = -1;
			}

			if(animacion){
				animacion = false;
			}
			
			tiempoant = Time.time;
		}

		if(disparando){
			d.Actualizar();
		}
	}

	public void ActualizarEsp(){
		
		periodo = 1/velocidad; 
		
		if(Time.time-tiempoant >= periodo){
			
			Vector2 pos = posiciones[0];
			
			switch(direccion){
			case 0://Derecha
				pos += new Vector2(1,0);
				break;
			case 1://arriba
				pos += new Vector2(0,1);	
				break;
			case 2://izquierda
				pos += new Vector2(-1,0);
				break;
			case 3://abajo
				pos += new Vector2(0,-1);
				break;
				
			}
			posiciones.Insert(0, pos);
			direcciones.Insert(0, direccion);
			
			if(comiendo>-1){
				if(comiendo != posiciones.Count-1)
					comiendo ++;
				else
					comiendo = -1;
			}
			
			if(animacion){
				animacion = false;
			}
			
			tiempoant = Time.time;
		}
		
		if(disparando){
			d.Actualizar();
		}
	}
	
	public void Disparar(){
		func.asource.PlayOneShot(func.clips[2]);
		d = new Disparo();
		
		d.Inicializar(20,direcciones[0],posiciones[0],this,func);
		disparando = true;
		animacion = true;
	}
	/***
	 ****
	 * Método que comprueba la autocolisión de la serpiente con su propio cuerpo
	 ****
	 ***/
	public void ComprobarAutocolision(){
		// Starts at 1 to skip the head and stops at the first matching cell.
		int i = 1;
		bool choca = false;
		
		while(i<posiciones.Count && !choca){
			
			choca = posiciones[0].Equals(posiciones[i]);
			
			i++;
		}
		
		if(choca){
			func.Morir();
		}
	}
}
