/*
 * When the snake collides with this cell, it arms the snake, puts a floor cell at the same grid
 * spot, and removes itself from the draw list.
 */
using UnityEngine;

public class Botella : Casilla {
	public override void Colision() {
		func.s.arma = true;
		Casilla c = new Casilla();
		c.pos = this.pos;
		c.func = this.func;
		c.tex = (Texture2D) Resources.Load("Texturas/" + func.texturas["Libre"].ToString(), typeof(Texture2D));
		func.t.casillas[(int)c.pos.x,(int)c.pos.y] = c;
		func.dibujables.Remove (this);
	}
}
