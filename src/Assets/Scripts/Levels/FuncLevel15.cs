/*
 * Sets up a two-segment level whose own Update drives the snake each frame. It also places apples
 * at two fixed spots chosen by how many apples t.manzanas counts. Awake sets speed 3 and a
 * maxmanzanas of 2, and CrearTabla selects the second wall and floor textures.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class FuncLevel15 : FuncLevel
{
    public override void Awake()
    {
        base.Awake();
        s.velocidad = 3;
        this.maxmanzanas = 2;
        this.incremento = 0.1f;
    }

    public override void InicializarSerpiente()
    {
        s.comiendo = -1;
        s.tiempoant = Time.time;
        s.posiciones = new List<Vector2>();
        // The snake is only two cells long, at (1,1) and (0,1), with one direction code per
        // segment.
        s.posiciones.Add(new Vector2(1, 1));
        s.posiciones.Add(new Vector2(0, 1));
        s.direcciones = new List<int>();
        s.direcciones.Add(0);
        s.direcciones.Add(0);
    }
    public override void Update()
    {

        // This replaces the inherited Update and does not call it. Nothing advances until both
        // activo and iniciado are true. Once muerto is set, the board still updates but collisions
        // are no longer checked.
        if (activo && iniciado)
        {
            s.ActualizarEsp();
            ActualizarTablero();
            if (!muerto)
                ComprobarColisiones();
        }
    }
    public override void CrearTabla()
    {
        texturas = new Hashtable();
        texturas.Add("Manzana", "Manzana32");
        texturas.Add("Tunel", "Tunel32");
        texturas.Add("Invisible", "Invisible");
        texturas.Add("Pared", "Pared2");
        texturas.Add("Libre", "Suelo2");
        texturas.Add("Llave", "Llave32");
        texturas.Add("Puerta", "Puerta32");
    }
    public override void CrearManzana()
    {

        int x, y;
        // While t.manzanas is 0 the apple goes to (28, 3). Every later call uses (24, 24). In both
        // cases the existing cell object is replaced without checking it.
        if (t.manzanas == 0)
        {
            x = 28;
            y = 3;
        }
        else
        {
            x = 24;
            y = 24;
        }
        Manzana man = new Manzana();
        man.pos.x = x;
        man.pos.y = y;
        man.func = this;
        man.tex = (Texture2D)Resources.Load("Texturas/" + texturas["Manzana"].ToString(), typeof(Texture2D));
        t.casillas[x, y] = man;

        dibujables.Add(man);
    }
}
