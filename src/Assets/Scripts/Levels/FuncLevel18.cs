/*
 * Sets up a level with speed 3, a maxmanzanas of 18 and an incremento of 0.2, double that of most
 * neighbouring levels. The snake starts with three segments in row 2, the first wall and floor
 * textures are used, and apples are dropped on random free floor cells.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class FuncLevel18 : FuncLevel
{
    public override void Awake()
    {
        base.Awake();
        s.velocidad = 3;
        this.maxmanzanas = 18;
        // An incremento of 0.2 doubles the step used by the neighbouring levels.
        this.incremento = 0.2f;
    }

    public override void InicializarSerpiente()
    {

        s.comiendo = -1;
        s.tiempoant = Time.time;
        s.posiciones = new List<Vector2>();
        // Listed from (3,2) down to (1,2), each with direction code 0, so both lists stay the same
        // length.
        s.posiciones.Add(new Vector2(3, 2));
        s.posiciones.Add(new Vector2(2, 2));
        s.posiciones.Add(new Vector2(1, 2));
        s.direcciones = new List<int>();
        s.direcciones.Add(0);
        s.direcciones.Add(0);
        s.direcciones.Add(0);
    }
    public override void CrearTabla()
    {
        // The table is recreated each call, so Hashtable.Add never sees a key twice.
        texturas = new Hashtable();
        texturas.Add("Manzana", "Manzana32");
        texturas.Add("Tunel", "Tunel32");
        texturas.Add("Invisible", "Invisible");
        texturas.Add("Pared", "Pared");
        texturas.Add("Libre", "Suelo");
        texturas.Add("Llave", "Llave32");
        texturas.Add("Puerta", "Puerta32");
    }
    public override void CrearManzana()
    {
        int x = Random.Range(0, (int)t.tamano.x);
        int y = Random.Range(0, (int)t.tamano.y);
        // A draw is accepted only when the cell object's type name equals Casilla exactly and no
        // segment is there. Otherwise new coordinates are taken.
        while (!t.casillas[x, y].GetType().Name.Equals("Casilla") || s.posiciones.Contains(new Vector2(x, y)))
        {
            x = Random.Range(0, (int)t.tamano.x);
            y = Random.Range(0, (int)t.tamano.y);
        }
        Manzana man = new Manzana();
        man.pos.x = x;
        man.pos.y = y;
        man.func = this;
        // Looks up Manzana32 and loads Texturas/Manzana32.
        man.tex = (Texture2D)Resources.Load("Texturas/" + texturas["Manzana"].ToString(), typeof(Texture2D));
        t.casillas[x, y] = man;

        dibujables.Add(man);
    }
}
