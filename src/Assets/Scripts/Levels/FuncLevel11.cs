/*
 * Long-snake level setup: speed 3, a target of 30 Manzana and a 0.1 increment, all set after
 * base.Awake. The snake starts 24 segments long along row 26. Its table swaps in Pared3 and
 * Suelo3, so the cached board PNG is named archivo followed by "Suelo3.png". CrearManzana repeats
 * the base placement logic.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class FuncLevel11 : FuncLevel {

	public FuncLevel11 ():base()
	{
		
	}
	// Use this for initialization
	public override void Awake () {
		base.Awake();
		s.velocidad=3;
		maxmanzanas=30;
		incremento=0.1f;
	}
	
	public override void InicializarSerpiente()
	{
		s.comiendo=-1;
		s.tiempoant = Time.time;
		
		s.posiciones = new List<Vector2>(); 
		// The head is (24,26), and x falls by one per segment down to the tail at (1,26), 24
		// positions in all.
		s.posiciones.Add(new Vector2(24,26));
		s.posiciones.Add(new Vector2(23,26)); 							s.posiciones.Add(new Vector2(22,26));
		s.posiciones.Add(new Vector2(21,26)); s.posiciones.Add(new Vector2(20,26)); 							s.posiciones.Add(new Vector2(19,26));
		s.posiciones.Add(new Vector2(18,26)); s.posiciones.Add(new Vector2(17,26)); 							s.posiciones.Add(new Vector2(16,26));
		s.posiciones.Add(new Vector2(15,26)); s.posiciones.Add(new Vector2(14,26)); 							s.posiciones.Add(new Vector2(13,26));
		s.posiciones.Add(new Vector2(12,26)); s.posiciones.Add(new Vector2(11,26)); 							s.posiciones.Add(new Vector2(10,26));
		s.posiciones.Add(new Vector2(9,26)); s.posiciones.Add(new Vector2(8,26)); 							s.posiciones.Add(new Vector2(7,26));
		s.posiciones.Add(new Vector2(6,26)); s.posiciones.Add(new Vector2(5,26)); 							s.posiciones.Add(new Vector2(4,26));
		s.posiciones.Add(new Vector2(3,26)); s.posiciones.Add(new Vector2(2,26)); 							s.posiciones.Add(new Vector2(1,26));
		s.direcciones = new List<int>();
		// There are 24 entries, all 0, one per segment, matching the position list.
		s.direcciones.Add(0);					s.direcciones.Add(0);
		s.direcciones.Add(0); s.direcciones.Add(0);							 s.direcciones.Add(0);
		s.direcciones.Add(0); s.direcciones.Add(0);							 s.direcciones.Add(0);
		s.direcciones.Add(0); s.direcciones.Add(0);							 s.direcciones.Add(0);
		s.direcciones.Add(0); s.direcciones.Add(0);							 s.direcciones.Add(0);
		s.direcciones.Add(0); s.direcciones.Add(0); s.direcciones.Add(0);  s.direcciones.Add(0);
		s.direcciones.Add(0); s.direcciones.Add(0); s.direcciones.Add(0);  s.direcciones.Add(0);  
		s.direcciones.Add(0); s.direcciones.Add(0);
		
	}

	public override void CrearTabla()
	{
		texturas = new Hashtable();
		texturas.Add("Manzana","Manzana32");
		texturas.Add("Tunel","Tunel32");
		texturas.Add("Invisible","Invisible");
		// Different wall and floor textures; "Libre" also changes the cache file name.
		texturas.Add("Pared","Pared3");
		texturas.Add("Libre","Suelo3");
		texturas.Add("Llave","Llave32");
		texturas.Add("Puerta","Puerta32");
	}
	
	/// <summary>
	/// Retries random cells until one is a plain Casilla the snake does not occupy, then installs
	/// the Manzana there.
	/// </summary>
	public override void CrearManzana()
	{
		int x=UnityEngine.Random.Range(0,(int)t.tamano.x);
		int y=UnityEngine.Random.Range(0,(int)t.tamano.y);
		while(!t.casillas[x,y].GetType().Name.Equals("Casilla")||s.posiciones.Contains(new Vector2(x,y)))
		{
			x=UnityEngine.Random.Range(0,(int)t.tamano.x);
			y=UnityEngine.Random.Range(0,(int)t.tamano.y);
		}
		Manzana m = new Manzana();	
		m.pos.x=x;m.pos.y=y;m.func=this;
		m.tex = (Texture2D) Resources.Load("Texturas/"+texturas ["Manzana"].ToString(), typeof(Texture2D));
		t.casillas[x,y]=m;
		this.dibujables.Add(m);
	}
	
}
