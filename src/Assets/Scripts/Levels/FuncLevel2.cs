/*
 * Sets the base level's snake speed to 2 and maps five tile kinds to the second wall and floor
 * textures.
 */
using UnityEngine;
using System.Collections;

public class FuncLevel2 : FuncLevel
{
    public override void Awake()
    {
        base.Awake();
        s.velocidad = 2;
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
