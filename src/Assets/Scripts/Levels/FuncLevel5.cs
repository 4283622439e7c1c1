/*
 * Sets up a level with a four-segment snake and the Pared2/Suelo2 tile set. Awake only sets the
 * speed to 3 and the per-apple increment to 0.05, leaving maxmanzanas as FuncLevel.Awake set it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class FuncLevel5: FuncLevel
{
    
    public FuncLevel5()
            : base()
    {
    
    }

    public override void Awake()
    {
        base.Awake();
        s.velocidad = 3f;
        incremento = 0.05f;
    }
     
    public override void InicializarSerpiente()
    {
        s.comiendo = -1;
        s.tiempoant = Time.time;
        s.posiciones = new List<Vector2>();
        // The head comes first at (5,9), and the body runs back along the row to x = 2. Each
        // segment gets a matching direcciones entry.
        s.posiciones.Add(new Vector2(5, 9));
        s.posiciones.Add(new Vector2(4, 9));
        s.posiciones.Add(new Vector2(3, 9));
        s.posiciones.Add(new Vector2(2, 9));
        s.direcciones = new List<int>();
        s.direcciones.Add(0);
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
        texturas.Add("Pared", "Pared2");
        texturas.Add("Libre", "Suelo2");

    }
}
