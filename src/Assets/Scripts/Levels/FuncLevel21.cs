/*
 * Sets up a length-goal level with a fixed speed of 4. CManzana calls Ganar once s.posiciones
 * holds longitudmax - 1 segments, and it places a new apple after each one is eaten. The HUD shows
 * the current length against the target of 20. The texture table includes a Malo entry, and apples
 * go on random free cells.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class FuncLevel21 : FuncLevel
{
    public override void Awake()
    {
        base.Awake();
        s.velocidad = 4;
        this.longitudmax = 20;
        this.maxmanzanas = 10;
        // incremento is 0, so the speed added in CManzana leaves s.velocidad at 4 throughout.
        this.incremento = 0;
    }

    public override void InicializarSerpiente()
    {
        s.comiendo = -1;
        s.tiempoant = Time.time;
        s.posiciones = new List<Vector2>();
        // The snake begins with three segments in row 2, each with direction code 0, so the HUD
        // starts at 3(20).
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
        texturas.Add("Pared", "Pared2");
        texturas.Add("Libre", "Suelo2");
        texturas.Add("Llave", "Llave32");
        texturas.Add("Puerta", "Puerta32");
        texturas.Add("Malo", "Malo32");
    }
    public override void CrearManzana()
    {
        int x = Random.Range(0, (int)t.tamano.x);
        int y = Random.Range(0, (int)t.tamano.y);
        // Redraws until the cell holds an object whose type name is exactly Casilla and is off the
        // snake's body.
        while (!t.casillas[x, y].GetType().Name.Equals("Casilla") || s.posiciones.Contains(new Vector2(x, y)))
        {
            x = Random.Range(0, (int)t.tamano.x);
            y = Random.Range(0, (int)t.tamano.y);
        }
        Manzana man = new Manzana();
        man.pos.x = x;
        man.pos.y = y;
        man.func = this;
        man.tex = (Texture2D)Resources.Load("Texturas/" + texturas["Manzana"].ToString(), typeof(Texture2D));
        t.casillas[x, y] = man;

        dibujables.Add(man);
    }
    public override void CManzana()
    {
        // The sound plays first, then the zero speed step, then the win check.
        asource.PlayOneShot(clips[1]);
        s.velocidad += incremento;
        // With longitudmax 20, eating an apple at 19 or more segments calls Ganar, while 18 does
        // not.
        if (s.posiciones.Count >= longitudmax - 1)
            Ganar();
        // The next apple is created whether or not Ganar was just called.
        CrearManzana();

    }
    public override void DibujarDatos()
    {

        GUI.Box(new Rect(Screen.width - iniciox * 2 / 3 + offset / 2, iniciox / 3, tamBoxx, tamBoxy), "Level " + level);
        GUILayout.BeginArea(new Rect(Screen.width - iniciox * 2 / 3 + offset / 2, iniciox / 3, tamBoxx, tamBoxy));
        GUILayout.BeginVertical();
        GUILayout.Space(2 * offset);
        GUILayout.FlexibleSpace();
        GUILayout.BeginHorizontal();
        GUILayout.FlexibleSpace();
        GUILayout.Label(iconos[3], GUILayout.Height(tamBoxx / 3 - 2 * offset), GUILayout.Width(tamBoxx / 3));
        GUILayout.Space(offset);
        // Displays the live length and the goal, for example 12(20).
        GUILayout.Label("" + s.posiciones.Count + "(" + longitudmax + ")", GUILayout.Height(tamBoxx / 3 - 2 * offset), GUILayout.Width(tamBoxx / 3));
        GUILayout.Space(offset);
        GUILayout.EndHorizontal();



        GUILayout.Space(2 * offset);
        GUILayout.FlexibleSpace();
        // The vertical group ends before the area, mirroring the order in which they were opened.
        GUILayout.EndVertical();
        GUILayout.EndArea();
    }
}
