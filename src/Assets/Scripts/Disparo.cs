/*
 * A shot that moves one cell every 1/velocidad seconds in its direction. It ends the shot by
 * clearing s.disparando when it leaves the board or reaches a Pared, Puerta, Malo or Manzana cell.
 * A hit Malo or Manzana becomes a floor cell, is dropped from the draw list, and func is notified.
 */
using UnityEngine;

public class Disparo : Object {
	public float velocidad;
	public int direccion;
	public Vector2 pos;
	public float periodo;
	public Serpiente s;
	public Funcionalidad func;
	public float tiempoant;

	public void Inicializar(float vel, int dir, Vector2 p, Serpiente _s, Funcionalidad f) {
		this.velocidad = vel;
		this.direccion = dir;
		this.pos = p;
		this.s = _s;
		this.func = f;
		// Starting the clock here means the first step waits a full period.
		this.tiempoant = Time.time;
	}

	public void Actualizar() {
		// For example, velocidad 8 gives one step every 0.125 s; velocidad 0 gives an infinite
		// period, so the shot stays put.
		periodo = 1/velocidad;
		if (Time.time-tiempoant >= periodo){
			Vector2 nueva = pos;
			switch (direccion){
			case 0:
				nueva += new Vector2(1, 0);
				break;
			case 1:
				nueva += new Vector2(0, 1);
				break;
			case 2:
				nueva += new Vector2(-1, 0);
				break;
			case 3:
				nueva += new Vector2(0, -1);
				break;
			}
			pos = nueva;
			// Bounds are checked before the grid is indexed, so a shot at an edge ends without an
			// out-of-range access.
			if (pos.x >= func.t.tamano.x || pos.y >= func.t.tamano.y || pos.x < 0 || pos.y < 0){
				s.disparando = false;
			}
			else{
				// Matching is done on the exact runtime class name, so a subclass with another
				// name matches none of these cases.
				string tipo = func.t.casillas[(int)pos.x, (int)pos.y].GetType().Name;
				if (tipo.Equals("Pared") || tipo.Equals("Puerta")){
					s.disparando = false;
				}
				else if (tipo.Equals("Malo")){
					func.asource.PlayOneShot(func.clips [3]);
					Casilla c = new Casilla();
					c.pos = pos;
					c.func = func;
					c.tex = (Texture2D) Resources.Load("Texturas/" + func.texturas["Libre"].ToString(), typeof(Texture2D));
					func.dibujables.Remove(func.t.casillas[(int)c.pos.x, (int)c.pos.y]);
					func.t.casillas[(int)c.pos.x, (int)c.pos.y] = c;
					s.disparando = false;
					func.t.malos ++;
					func.MMalos();
				}
				else if (tipo.Equals("Manzana")){
					Casilla c = new Casilla();
					c.pos = pos;
					c.func = func;
					c.tex = (Texture2D) Resources.Load("Texturas/" + func.texturas["Libre"].ToString(), typeof(Texture2D));
					func.dibujables.Remove(func.t.casillas[(int)c.pos.x, (int)c.pos.y]);
					func.t.casillas[(int)c.pos.x, (int)c.pos.y] = c;
					s.disparando = false;

					func.MManzana();
				}
			}
			// The clock resets to now rather than advancing by one period, so late frames are not
			// caught up with extra steps.
			tiempoant = Time.time;
		}
	}
}
