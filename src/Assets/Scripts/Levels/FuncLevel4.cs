/*
 * Sets up a level by tuning only: a 15-apple target, a starting speed of 3 with 0.05 added per
 * apple, and a wall and floor texture pair. It keeps the inherited snake layout and apple
 * placement.
 */
using UnityEngine;
using System.Collections;

public class FuncLevel4: FuncLevel
{
    
    public FuncLevel4()
            : base()
    {
    
    }

    public override void Awake()
    {
        base.Awake();
        maxmanzanas = 15;
        s.velocidad = 3f;
        incremento = 0.05f;
    }

    public override void CrearTabla()
    { 
        texturas = new Hashtable();

        texturas.Add("Manzana", "Manzana32");
        texturas.Add("Tunel", "Tunel32");
        texturas.Add("Invisible", "Invisible");
        texturas.Add("Pared", "Pared");
        texturas.Add("Libre", "Suelo");

    }
}
