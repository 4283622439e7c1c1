/*
 * Fast short-snake level. It sets speed 7, a target of 12 Manzana and a 0.1 increment after
 * base.Awake. The snake starts three segments long on row 2, and the texture table matches
 * FuncLevel10's. CrearManzana repeats the base placement logic.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class FuncLevel12 : FuncLevel {

	public FuncLevel12 ():base() {}
	public override void Awake () {
		base.Awake();
		s.velocidad=7;
		maxmanzanas=12;
		incremento=0.1f;
	}
	
	public override void InicializarSerpiente()
	{
		s.comiendo=-1;
		s.tiempoant = Time.time;
		
		s.posiciones = new List<Vector2>(); 
		// The head is (3,2) and the tail is (1,2), with three direction entries of 0.
		s.posiciones.Add(new Vector2(3,2));
		s.posiciones.Add(new Vector2(2,2)); 							
		s.posiciones.Add(new Vector2(1,2));		
		s.direcciones = new List<int>();
		s.direcciones.Add(0);					s.direcciones.Add(0);
	 s.direcciones.Add(0);
			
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
	/// Same rejection sampling as the base; it needs at least one free plain Casilla.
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
