/*
 * Implements a key tile. Touching it opens the door whose grid coordinates are stored in puerta:
 * the key cell and the door cell both become plain floor, and both old tiles leave the draw list.
 */
using UnityEngine;

public class Llave : Casilla
{
    public Vector2 puerta;

    public Llave()
        : base()
    {

    }

    public override void Colision()
    {
        func.asource.PlayOneShot(func.clips[6]);
        // The door is taken out of dibujables before its grid cell is overwritten, because
        // afterwards it can no longer be reached through casillas.
        func.dibujables.Remove(this);
        func.dibujables.Remove(func.t.casillas[(int)puerta.x, (int)puerta.y]);
        Casilla c = new Casilla();
        c.pos = this.pos;
        c.func = func;
        c.tex = (Texture2D)Resources.Load("Texturas/" + func.texturas["Libre"].ToString(), typeof(Texture2D));
        func.t.casillas[(int)c.pos.x, (int)c.pos.y] = c;

        c = new Casilla();
        c.pos = this.puerta;
        c.func = func;
        c.tex = (Texture2D)Resources.Load("Texturas/" + func.texturas["Libre"].ToString(), typeof(Texture2D));
        func.t.casillas[(int)c.pos.x, (int)c.pos.y] = c;
    }
     
}
