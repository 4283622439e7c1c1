/*
 * Implements an enemy tile that wanders the grid and attacks the snake. Every periodo seconds it
 * tries one random step into an adjacent plain floor cell. Each frame it then looks up its own
 * position in the snake's segment list. On either of the first two segments it kills the player;
 * on any later segment it cuts the snake off there. Touching it head-on calls Morir as well.
 */
using UnityEngine;

public class Malo : Casilla
{
    float tiempoant;
    float periodo = 2f;

    public Malo()
        : base()
    {

    }

    public override void Inicializar()
    {
        // Starts the movement timer, so the first step comes periodo seconds after initialization.
        tiempoant = Time.time;
    }

    public override void Colision()
    {
        func.Morir();
    }

    public override void Actualizar()
    {
        if (Time.time - tiempoant >= periodo)
        {
            Vector2 dir = Vector2.zero;

            // Integer Random.Range excludes the upper bound, so one of the four cases always runs.
            switch (Random.Range(0, 4))
            {
                case 0:
                    dir = new Vector2(1, 0);
                    break;
                case 1:
                    dir = new Vector2(0, 1);
                    break;
                case 2:
                    dir = new Vector2(-1, 0);
                    break;
                case 3:
                    dir = new Vector2(0, -1);
                    break;
            }

            // The step happens only inside the board and only onto a cell whose exact runtime type
            // is Casilla. Any subclass tile, such as Manzana, Llave or another Malo, blocks it.
            if (dir.x + pos.x >= 0 && dir.y + pos.y >= 0 && dir.x + pos.x < func.t.tamano.x && dir.y + pos.y < func.t.tamano.y && func.t.casillas[(int)(dir.x + pos.x), (int)(dir.y + pos.y)].GetType().Name.Equals("Casilla"))
            {
                Casilla c = new Casilla();
                c.pos = pos;
                c.func = func;
                c.tex = (Texture2D)Resources.Load("Texturas/" + func.texturas["Libre"].ToString(), typeof(Texture2D));
                func.t.casillas[(int)c.pos.x, (int)c.pos.y] = c;
                pos += dir;
                func.t.casillas[(int)pos.x, (int)pos.y] = this;
            }
            // The timer resets whether or not the step succeeded.
            tiempoant = Time.time;
        }

        int idx = func.s.posiciones.IndexOf(pos);

        if (idx > -1)
        {
            if (idx == 0 || idx == 1)
                func.Morir();
            else
            {
                func.asource.PlayOneShot(func.clips[7]);
                // Both parallel lists are cut from idx to the end, so they keep equal length. With
                // 6 segments and idx 3, three remain.
                func.s.posiciones.RemoveRange(idx, func.s.posiciones.Count - idx);
                func.s.direcciones.RemoveRange(idx, func.s.direcciones.Count - idx);
            }
        }
    }
}
