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
            Vector2 ant = Vector2.zero;

            switch (Random.Range(0, 4))
            {
                case 0:
                    ant = new Vector2(1, 0);
                    break;
                case 1:
                    ant = new Vector2(0, 1);
                    break;
                case 2:
                    ant = new Vector2(-1, 0);
                    break;
                case 3:
                    ant = new Vector2(0, -1);
                    break;
            }

            if (ant.x + pos.x >= 0 && ant.y + pos.y >= 0 && ant.x + pos.x < func.t.tamano.x && ant.y + pos.y < func.t.tamano.y && func.t.casillas[(int)(ant.x + pos.x), (int)(ant.y + pos.y)].GetType().Name.Equals("Casilla"))
            {
                Casilla c = new Casilla();
                c.pos = pos;
                c.func = func;
                c.tex = (Texture2D)Resources.Load("Texturas/" + func.texturas["Libre"].ToString(), typeof(Texture2D));
                func.t.casillas[(int)c.pos.x, (int)c.pos.y] = c;
                pos += ant;
                func.t.casillas[(int)pos.x, (int)pos.y] = this;
            }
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
                func.s.posiciones.RemoveRange(idx, func.s.posiciones.Count - idx);
                func.s.direcciones.RemoveRange(idx, func.s.direcciones.Count - idx);
            }
        }
    }
}
