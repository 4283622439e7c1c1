/*
 * Runs a timed level with a three-part goal. The player wins once enough apples are eaten, the
 * snake is long enough and enough enemies are counted, and dies once the timer passes 600.
 * CManzana and MMalos run the same win test. CrearManzana puts each new apple on a random free
 * cell. DibujarDatos draws a side panel showing the time left and each counter against its target.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class FuncLevel30: FuncLevel
{
    
    public FuncLevel30()
            : base()
    {
    
    }

    public override void Awake()
    {
        base.Awake();

        // Each apple adds incremento to the speed: after 10 apples the speed is 3.5 + 10 × 0.2 =
        // 5.5.
        s.velocidad = 3.5f;
        maxmanzanas = 30;
        longitudmax = 20;
        maxmalos = 20;
        incremento = 0.2f;
    }
     
    public override void InicializarSerpiente()
    {
        // The snake has three segments, head first at (3,2), with the body trailing toward smaller
        // x. direcciones holds one entry per segment, in the same order.
        s.comiendo = -1;
        s.tiempoant = Time.time;
        s.posiciones = new List<Vector2>();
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
        // Maps the logical tile names used by the tile classes to texture names loaded from
        // Resources/Texturas.
        texturas = new Hashtable();

        texturas.Add("Manzana", "Manzana32");
        texturas.Add("Tunel", "Tunel32");
        texturas.Add("Invisible", "Invisible");
        texturas.Add("Pared", "Pared3");
        texturas.Add("Libre", "Suelo3");
        texturas.Add("Llave", "Llave32");
        texturas.Add("Puerta", "Puerta32");
        texturas.Add("Malo", "Malo32");
        texturas.Add("Botella", "Botella32");
        
    }

    public override void CManzana()
    {
        asource.PlayOneShot(clips[1]);
        s.velocidad += incremento;
        // The length test is Count >= 19, because longitudmax is 20. All three counters must reach
        // their targets, and the test runs before the replacement apple is created.
        if (t.manzanas >= maxmanzanas && s.posiciones.Count >= longitudmax - 1 && t.malos >= maxmalos)
            Ganar();
        CrearManzana();
    }

    public override void MMalos()
    {
        // Repeats CManzana's win test without changing the speed or spawning an apple.
        if (t.manzanas >= maxmanzanas && s.posiciones.Count >= longitudmax - 1 && t.malos >= maxmalos)
            Ganar();
    }


    // Update is called once per frame
    public override void Update()
    {
        base.Update();

        // The !muerto guard stops Morir from being called again on every frame after the limit.
        if (tiempo > 600 && !muerto)
            Morir();
    }
    public override void CrearManzana()
    {
        // Integer Random.Range gives 0..tamano-1 on each axis. Draws repeat until the cell's exact
        // type is Casilla and no snake segment sits on it.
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
        t.casillas[i, j] = m;
        dibujables.Add(m);
    }

    public override void DibujarDatos()
    {
        // The box and the GUILayout area share one rect, anchored from the right screen edge by
        // iniciox, so the rows sit inside the box.
        GUI.Box(new Rect((Screen.width - (iniciox * 2 / 3) + offset / 2), (iniciox / 3), tamBoxx, tamBoxy), "Level " + level);
        GUILayout.BeginArea(new Rect((Screen.width - (iniciox * 2 / 3) + offset / 2), (iniciox / 3), tamBoxx, tamBoxy));
        GUILayout.BeginVertical();//Vertical1

        GUILayout.Space(2 * offset);
        GUILayout.FlexibleSpace();

        GUILayout.BeginHorizontal();
        GUILayout.FlexibleSpace();

        GUILayout.Label(iconos[4], GUILayout.Height(tamBoxy / 3 - 2 * offset), GUILayout.Width(tamBoxx / 3));
        GUILayout.Space(offset);
        // Shows the time left of the 600 limit as minutes and seconds, each formatted to two
        // digits.
        GUILayout.Label(((600 - tiempo) / 60).ToString("00") + ":" + ((600 - tiempo) % 60).ToString("00"), GUILayout.Height(tamBoxy / 3 - 2 * offset), GUILayout.Width(tamBoxx / 3));
        GUILayout.Space(offset);
        GUILayout.EndHorizontal();

        GUILayout.BeginHorizontal();
        GUILayout.FlexibleSpace();

        GUILayout.Label(iconos[3], GUILayout.Height(tamBoxy / 3 - 2 * offset), GUILayout.Width(tamBoxx / 3));
        GUILayout.Space(offset);
        // Each counter row prints the current value followed by the target in parentheses, for
        // example 12(30).
        GUILayout.Label("" + t.manzanas + "(" + maxmanzanas + ")", GUILayout.Height(tamBoxy / 3 - 2 * offset), GUILayout.Width(tamBoxx / 3));
        GUILayout.Space(offset);
        GUILayout.EndHorizontal();

        GUILayout.BeginHorizontal();
        GUILayout.FlexibleSpace();

        GUILayout.Label(iconos[5], GUILayout.Height(tamBoxy / 3 - 2 * offset), GUILayout.Width(tamBoxx / 3));
        GUILayout.Space(offset);
        GUILayout.Label("" + s.posiciones.Count + "(" + longitudmax + ")", GUILayout.Height(tamBoxy / 3 - 2 * offset), GUILayout.Width(tamBoxx / 3));
        GUILayout.Space(offset);
        GUILayout.EndHorizontal();

        GUILayout.BeginHorizontal();
        GUILayout.FlexibleSpace();

        GUILayout.Label(iconos[6], GUILayout.Height(tamBoxy / 3 - 2 * offset), GUILayout.Width(tamBoxx / 3));
        GUILayout.Space(offset);
        GUILayout.Label("" + t.malos + "(" + maxmalos + ")", GUILayout.Height(tamBoxy / 3 - 2 * offset), GUILayout.Width(tamBoxx / 3));
        GUILayout.Space(offset);
        GUILayout.EndHorizontal();

        GUILayout.Space(2 * offset);
        GUILayout.FlexibleSpace();

        GUILayout.EndVertical();//Vertical1
        GUILayout.EndArea();
    }
}
