/*
 * A base grid cell that holds a texture, a grid position and the shared game context; subclasses
 * override the empty hooks, and Copiar copies all three fields.
 */
using UnityEngine;

public class Casilla {
	public Texture2D tex;
	public Vector2 pos;
	public Funcionalidad func;

	public Casilla(){}

	public virtual void Inicializar(){
	}

	public virtual void Colision(){
	}

	public virtual void Actualizar(){
	}

	public void Copiar(Casilla c){
		this.tex = c.tex;
		this.pos = c.pos;
		this.func = c.func;
	}
}
