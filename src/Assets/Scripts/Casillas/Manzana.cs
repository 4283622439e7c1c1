/*
 * Implements an apple tile. Eating it counts the apple, starts growth, and lets the level react
 * before the cell turns back into floor.
 */
using UnityEngine;

public class Manzana : Casilla
{

    public Manzana()
        : base()
    {

    }

    public override void Colision()
    {
        func.t.manzanas++;
        func.s.creciendo = true;
        func.s.comiendo = 0;
        Casilla c = new Casilla();
        // This runs while the apple still occupies its cell, so a replacement placed by an
        // exact-Casilla search cannot land here.
        func.CManzana();
        c.pos = this.pos;
        c.func = func;
        c.tex = (Texture2D)Resources.Load("Texturas/" + func.texturas["Libre"].ToString(), typeof(Texture2D));
        func.t.casillas[(int)c.pos.x, (int)c.pos.y] = c;
        func.dibujables.Remove(this);
    }
}
