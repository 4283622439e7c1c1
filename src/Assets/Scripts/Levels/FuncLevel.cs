/*
 * Turns the base game into numbered levels. The scene index picks the level and its board file,
 * and one Manzana is on the board at a time. Eating one plays a sound, raises speed by incremento,
 * calls Ganar once t.manzanas reaches maxmanzanas, and places another. The panel shows progress,
 * and the pause and end screens show the level's texture and number.
 */
using UnityEngine;
using System.Collections;

public class FuncLevel : Funcionalidad {
	public float incremento;
	public int longitudmax, maxmalos;
	public int maxmanzanas=10;
	// Use this for initialization
	public override void Start () {
		base.Start();
		// The first Manzana is placed only after base.Start has baked the board texture.
		CrearManzana();
	}
	
	public override void Awake () {
		// These must be set before base.Awake, which loads the board from archivo. For example,
		// scene index 4 gives level 3 and file "Level3".
		level = Application.loadedLevel-1;
		archivo="Level"+(level);
		s.velocidad=2;
		base.Awake();
	}
	
	public override void CrearTabla()
	{
		// This table has no Malo, Llave, Puerta or Botella entries.
		texturas = new Hashtable();
		texturas.Add("Manzana","Manzana32");
		texturas.Add("Tunel","Tunel32");
		texturas.Add("Invisible","Invisible");
		texturas.Add("Pared","Pared");
		texturas.Add("Libre","Suelo");
	}
	
	public override void CManzana()
	{
		asource.PlayOneShot(clips[1]);
		s.velocidad+=incremento;
		// t.manzanas is only read here. The check comes before CrearManzana, so a Manzana is still
		// placed after winning.
		if(t.manzanas>=maxmanzanas)Ganar();
		CrearManzana();
	}
	
	public override void MManzana()
	{
		CrearManzana();
	}
	
	public override void DibujarDatos()
	{
		GUI.Box(new Rect(Screen.width-iniciox*2/3+offset/2,iniciox/3,tamBoxx,tamBoxy), "Level "+level);
		GUILayout.BeginArea(new Rect(Screen.width-iniciox*2/3+offset/2,iniciox/3,tamBoxx,tamBoxy));
		GUILayout.BeginVertical();
		GUILayout.Space (2*offset);
		GUILayout.FlexibleSpace ();
		GUILayout.BeginHorizontal ();
		GUILayout.FlexibleSpace ();
		GUILayout.Label(iconos[3],GUILayout.Height(tamBoxx/3-2*offset),GUILayout.Width(tamBoxx/3));
		GUILayout.Space (offset);
		// Shows eaten count and target, e.g. "4(10)".
		GUILayout.Label(""+t.manzanas+"("+maxmanzanas+")",GUILayout.Height(tamBoxx/3-2*offset),GUILayout.Width(tamBoxx/3));
		GUILayout.Space (offset);
		GUILayout.EndHorizontal ();
		
		

		GUILayout.Space (2*offset);
		GUILayout.FlexibleSpace ();
		GUILayout.EndVertical();
		GUILayout.EndArea();
	}
	
	public override void DibujarParado()
	{
		GUI.Box(boxparadoRect,"");
		// texInicio is optional; without it only the box and button draw.
		if(texInicio!=null)GUI.DrawTexture(texparadoRect,texInicio);
		if(GUI.Button(playparadoRect,iconos[0]) && !muerto)
			{activo=!activo;parado=!parado;}
	}
	public override void MostrarSocial()
	{
		GUI.Box(boxparadoRect,"");
		GUILayout.BeginArea(new Rect(boxparadox,boxparadoy,boxparadoTamx,boxparadoTamy/3));
		GUILayout.FlexibleSpace();
		GUILayout.Label("YOU HAVE COMPLETED LEVEL "+level);
		GUILayout.Label("SHARE YOUR ACHIEVEMENT!");
		GUILayout.FlexibleSpace();
		GUILayout.EndArea();
		if(GUI.Button(new Rect(boxparadox+boxparadoTamx/2-offset-tambut,boxparadoy+boxparadoTamy*5/12-tambut/2,tambut,tambut),iconos[1])){
						Social.ShareFB("Modern Snake","Dorlelin Apps" ,"I have completed Level "+level+" in Modern Snake! http://modernsnake.example/modern-snake.html");}
		if(GUI.Button(new Rect(boxparadox+boxparadoTamx/2+offset,boxparadoy+boxparadoTamy*5/12-tambut/2,tambut,tambut),iconos[2])){
						Social.ShareT("I have completed Level "+level+" in Modern Snake! @Zribeapps");}
	}
	
	
}
