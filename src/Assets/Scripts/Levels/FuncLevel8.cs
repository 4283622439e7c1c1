/*
 * Sets up a level with key and door textures, a 10-apple target, and a speed of 3 rising by 0.1
 * per apple. It starts a three-segment snake at (3,2) and places every apple on a random free
 * floor cell.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class FuncLevel8: FuncLevel
{
    
    public FuncLevel8()
            : base()
    {
    
    }

    public override void Awake()
    {
        base.Awake();

        s.velocidad = 3f;
        maxmanzanas = 10;
        incremento = 0.1f;
    }
     
    public override void InicializarSerpiente()
    {
        s.comiendo = -1;
        s.tiempoant = Time.time;
        s.posiciones = new List<Vector2>();
        // The head comes first, with the tail at (1,2). Each segment has a matching direcciones
        // entry at the same index.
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
        // Draws both coordinates in 0..tamano-1. It redraws while the cell is not exactly Casilla,
        // so any subclass such as Llave or Malo is skipped, or while a snake segment covers it.
        int i = Random.Range(0, (int)t.tamano.x);
        int j = Random.Range(0, (int)t.tamano.y);

        while (!(t.casillas[i, j].GetType().Name.Equals("Casilla")) || s.posiciones.Contains(new Vector2(i, j)))
        {
            i = Random.Range(0, (int)t.tamano.x);
            j = Random.Range(0, (int)t.tamano.y);
        }
        Manzana m = new Manzana();
        m.pos.x = i;
        m.pos.y = j; 
        m.func = this;
        m.tex = (Texture2D)Resources.Load("Texturas/" + texturas["Manzana"].ToString(), typeof(Texture2D));
        // The apple enters both the grid and the draw list; Manzana.Colision later replaces the
        // cell with floor and removes the apple from dibujables.
        t.casillas[i, j] = m;
        dibujables.Add(m);
    }
}
