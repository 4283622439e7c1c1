/*
 * Harder level setup. After base.Awake it sets speed 3, a 15-Manzana target and a 0.2 increment;
 * these replace FuncLevel's speed of 2 and default target of 10. It builds a seven-segment snake
 * and adds the Llave and Puerta texture entries. Its CrearManzana repeats the base
 * random-placement logic unchanged.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class FuncLevel10 : FuncLevel {
	
	public FuncLevel10():base()
	{
		
	}
	public override void Awake () {
		// base.Awake runs first, so the values below override those it set. The board has already
		// loaded by then.
		base.Awake();
		s.velocidad=3;
		maxmanzanas=15;
		incremento=0.2f;
	}
	
	public override void InicializarSerpiente()
	{
	s.comiendo=-1;
	s.tiempoant = Time.time;
	
	s.posiciones = new List<Vector2>(); 
	// The head is (7,10) and the tail is (1,10), with one direction entry per segment.
	s.posiciones.Add(new Vector2(7,10));
	s.posiciones.Add(new Vector2(6,10)); s.posiciones.Add(new Vector2(5,10)); s.posiciones.Add(new Vector2(4,10));
	s.posiciones.Add(new Vector2(3,10)); s.posiciones.Add(new Vector2(2,10)); s.posiciones.Add(new Vector2(1,10));
	s.direcciones = new List<int>();
	s.direcciones.Add(0); s.direcciones.Add(0); s.direcciones.Add(0); s.direcciones.Add(0); 
	s.direcciones.Add(0); s.direcciones.Add(0); s.direcciones.Add(0); 
	
	}
	
	public override void CrearTabla()
	{
		texturas = new Hashtable();
		texturas.Add("Manzana","Manzana32");
		texturas.Add("Tunel","Tunel32");
		texturas.Add("Invisible","Invisible");
		texturas.Add("Pared","Pared");
		texturas.Add("Libre","Suelo");
		texturas.Add("Llave","Llave32");
		texturas.Add("Puerta","Puerta32");
	}
	
	/// <summary>
	/// Same rejection sampling as the base: it retries until it finds a plain Casilla the snake
	/// does not occupy.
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
