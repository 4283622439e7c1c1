/*
 * Sets up a fast level with speed 5 and a maxmanzanas of 1. The snake starts vertically in column
 * 1 with direction code 3. Its walls and floor use the third texture set. CrearManzana always
 * drops the apple on the same fixed cell instead of drawing a random one.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class FuncLevel14 : FuncLevel
{
    public override void Awake()
    {
        base.Awake();
        s.velocidad = 5;
        this.maxmanzanas = 1;
        this.incremento = 0.1f;
    }

    public override void InicializarSerpiente()
    {
        s.comiendo = -1;
        s.tiempoant = Time.time;
        s.posiciones = new List<Vector2>();
        // The segments run down column 1 at y = 21, 22, 23, and each has direction code 3, so both
        // lists have three entries.
        s.posiciones.Add(new Vector2(1, 21));
        s.posiciones.Add(new Vector2(1, 22));
        s.posiciones.Add(new Vector2(1, 23));
        s.direcciones = new List<int>();
        s.direcciones.Add(3);
        s.direcciones.Add(3);
        s.direcciones.Add(3);
        // s.direccion is set here so the current heading matches the segments' code 3. The levels
        // that start with code 0 do not set it.
        s.direccion = 3;
    }
    public override void CrearTabla()
    {
        texturas = new Hashtable();
        texturas.Add("Manzana", "Manzana32");
        texturas.Add("Tunel", "Tunel32");
        texturas.Add("Invisible", "Invisible");
        texturas.Add("Pared", "Pared3");
        texturas.Add("Libre", "Suelo3");
        texturas.Add("Llave", "Llave32");
        texturas.Add("Puerta", "Puerta32");
    }
    public override void CrearManzana()
    {

        // The apple always lands at (22, 22) and replaces whatever object t.casillas held there.
        // No free-cell check is made.
        int x = 22;
        int y = 22;
        Manzana man = new Manzana();
        man.pos.x = x;
        man.pos.y = y;
        man.func = this;
        man.tex = (Texture2D)Resources.Load("Texturas/" + texturas["Manzana"].ToString(), typeof(Texture2D));
        t.casillas[x, y] = man;

        dibujables.Add(man);
    }
}
