/*
 * Runs one snake game. Awake starts a seconds counter, fills the texturas table, builds the snake
 * and loads the board with XmlParser. It also gives every cell a reference back to this component
 * and derives the on-screen rectangles from the screen size. Start bakes the static board into one
 * texture, reusing a PNG cached under persistentDataPath when one exists. While activo and
 * iniciado are both set, each frame moves the snake, updates the cells in dibujables and then
 * checks collisions; cells report back through Morir, Ganar and the overridable hooks. CrearTabla
 * must run before the board is read, because the floor texture and the parser both use texturas.
 */
using UnityEngine;
using System.Collections;
using System.IO;
using System.Collections.Generic;
using System;

public class Funcionalidad : MonoBehaviour {
	public Serpiente s = new Serpiente();
	public Tablero t;
	public bool muerto;
	public bool activo;
	public bool parado=true;
	public string archivo;
	public bool iniciado;
	
	public Hashtable texturas;
	public AudioSource asource;
	public AudioClip[] clips;
	public bool clasica;
	/// <summary>
	/// Cells of class Malo, Manzana, Llave, Puerta or Botella, plus each Manzana added by
	/// CrearManzana. They are kept out of the baked texture and are updated every frame by
	/// ActualizarTablero.
	/// </summary>
	public List<Casilla> dibujables;
	
	public Texture2D terreno;
	protected Texture2D texVacia;
	protected float offset, tamBoxx,tamBoxy,iniciox;
	
	public Texture2D[] iconos;
	
	/// <summary>
	/// Whole seconds counted by Cronometro while activo is set. It is shown as mm:ss and stored as
	/// a best time by Ganar.
	/// </summary>
	public int tiempo;
	public bool ganar;
	public Texture2D texInicio;
	public float boxparadox, boxparadoy,boxparadoTamx,boxparadoTamy;
	public Rect boxparadoRect,playparadoRect,texparadoRect;
	public float playparadox,playparadoy,playparadoTam, tambut,buty,tambuty;
	public int level;
	
	/// <summary>
	/// The loop never ends and runs for the life of the component. While paused it keeps waiting
	/// but skips the increment, so the count freezes instead of stopping.
	/// </summary>
	private IEnumerator Cronometro()
	{
		while (true) {
			if(activo)
				tiempo++;
			yield return new WaitForSeconds (1);
		}
	}
	// Use this for initialization
	public virtual void Awake () {
		StartCoroutine(Cronometro());
		// The stored AUDIO value defaults to 1, so sound stays on unless it was saved as 0.
		if(PlayerPrefs.GetInt("AUDIO",1)==0) asource.mute=true;
		dibujables = new List<Casilla>();
		// This must come before the floor texture load and the board parse, since both look names
		// up in texturas.
		CrearTabla();
		texVacia = (Texture2D) Resources.Load("Texturas/"+texturas ["Libre"].ToString(), typeof(Texture2D));
		InicializarSerpiente ();
		t = XmlParser.LeerTablero(archivo, texturas);
		// Each cell needs func set before Inicializar, because cells call back into this component
		// (Invisible calls Morir).
		foreach(Casilla c in t.casillas){c.func=this;c.Inicializar();}
		t.SetSerpiente (s);
		// Example with a 1920x1080 screen: iniciox is 840 and offset is 42. The info box is then
		// 518 wide and 1080-420-280=380 tall. The pause box starts at x=322 and is 996 square, and
		// the play button is 420 square.
		iniciox = Screen.width - Screen.height;
		offset = iniciox / 20;
		tamBoxx = iniciox * 2 / 3 - offset;
		tamBoxy = Screen.height - iniciox / 2 - iniciox / 3;
		boxparadox = iniciox / 3 + offset;
		boxparadoy = offset;
		boxparadoTamx = Screen.height - 2*offset;
		boxparadoTamy = Screen.height - 2*offset;
		boxparadoRect = new Rect(boxparadox,boxparadoy,boxparadoTamx,boxparadoTamy);
		texparadoRect = new Rect(boxparadox,boxparadoy,boxparadoTamx,boxparadoTamy/2);
		playparadoTam = iniciox /2;
		playparadox = boxparadox+boxparadoTamx/2-playparadoTam/2;
		playparadoy = boxparadoy+boxparadoTamy-playparadoTam-offset;
		playparadoRect = new Rect(playparadox,playparadoy,playparadoTam,playparadoTam);
		// Screen.width/9 is integer division before it is stored as a float; a 1920-wide screen
		// gives 213.
		tambut = Screen.width / 9;
		tambuty = Screen.width / 9;
		buty = Screen.height-tambuty;
		
	}
	
	/// <summary>
	/// Draws the info panel as three icon-and-value rows: elapsed time, speed and snake length. For
	/// example, tiempo 125 shows "02:05", and velocidad 2.35 rounds to 235.
	/// </summary>
	public virtual void DibujarDatos()
	{
		GUI.Box(new Rect(Screen.width-iniciox*2/3+offset/2,iniciox/3,tamBoxx,tamBoxy), "Classic Mode");
		GUILayout.BeginArea(new Rect(Screen.width-iniciox*2/3+offset/2,iniciox/3,tamBoxx,tamBoxy));
		GUILayout.BeginVertical();
		GUILayout.Space (2*offset);
		GUILayout.FlexibleSpace ();
		GUILayout.BeginHorizontal ();
		GUILayout.FlexibleSpace ();
		GUILayout.Label(iconos[3],GUILayout.Height(tamBoxx/3-2*offset),GUILayout.Width(tamBoxx/3));
		GUILayout.Space (offset);
		GUILayout.Label(((tiempo/60).ToString("00")+":"+(tiempo%60).ToString("00")),GUILayout.Height(tamBoxx/3-2*offset),GUILayout.Width(tamBoxx/3));
		GUILayout.FlexibleSpace ();
		GUILayout.EndHorizontal ();
		GUILayout.BeginHorizontal ();
		GUILayout.FlexibleSpace ();
		GUILayout.Label(iconos[4],GUILayout.Height(tamBoxx/3-2*offset),GUILayout.Width(tamBoxx/3));
		GUILayout.Space (offset);
		GUILayout.Label(""+Mathf.RoundToInt(s.velocidad*100),GUILayout.Height(tamBoxx/3-2*offset),GUILayout.Width(tamBoxx/3));
		GUILayout.FlexibleSpace ();
		GUILayout.EndHorizontal ();
		GUILayout.BeginHorizontal ();
		GUILayout.FlexibleSpace();
		GUILayout.Label(iconos[5],GUILayout.Height(tamBoxx/3-2*offset),GUILayout.Width(tamBoxx/3));
		GUILayout.Space (offset);
		GUILayout.Label(""+s.posiciones.Count,GUILayout.Height(tamBoxx/3-2*offset),GUILayout.Width(tamBoxx/3));
		GUILayout.FlexibleSpace ();
		GUILayout.EndHorizontal ();
		GUILayout.FlexibleSpace ();
		GUILayout.Space (2*offset);
		GUILayout.EndVertical();
		GUILayout.EndArea();
	}
	
	/// <summary>
	/// The texture is 32 pixels per cell. The cache file name depends only on archivo and the floor
	/// texture name. The cached branch still walks the grid so that dibujables is filled the same
	/// way as in the build branch.
	/// </summary>
	public virtual void CrearTextura()
	{
		terreno = new Texture2D(32*(int) t.tamano.x,32*(int) t.tamano.y, TextureFormat.ARGB32, false); 
		string ruta=Application.persistentDataPath+"/"+archivo+texturas["Libre"]+".png";
		if(File.Exists(ruta))
		{
			terreno.LoadImage(File.ReadAllBytes(ruta)); 
			for(int i=0;i<t.tamano.x;i++)
				for(int j=0;j<t.tamano.y;j++){
					// The row index is flipped because Texture2D pixel rows start at the bottom,
					// so texture row j reads board row tamano.y-1-j.
					string clase=t.casillas[i,(int)t.tamano.y-1-j].GetType().Name;
					if(clase.Equals("Malo")||clase.Equals("Manzana")||clase.Equals("Llave")||
						clase.Equals("Puerta")||clase.Equals("Botella"))
						dibujables.Add(t.casillas[i,(int)t.tamano.y-1-j]);
				}
		}
		else
		{
			Color32[] total = terreno.GetPixels32();
			Color32[] aux;
			for(int i=0;i<t.tamano.x;i++)
			{
				for(int j=0;j<t.tamano.y;j++)
				{
					
					string clase=t.casillas[i,(int)t.tamano.y-1-j].GetType().Name;
					if(clase.Equals("Malo")||clase.Equals("Manzana")||clase.Equals("Llave")||
						clase.Equals("Puerta")||clase.Equals("Botella"))
					{
						dibujables.Add(t.casillas[i,(int)t.tamano.y-1-j]);
						aux=texVacia.GetPixels32();
					}
					else if(clase.Equals("Tunel")&&!clasica)
					{
						aux=texVacia.GetPixels32();
						for(int k=0;k<aux.Length;k++)
							aux[k]=SumarColores(aux[k],t.casillas[i,(int)t.tamano.y-1-j].tex.GetPixels32()[k]);
					}
					else
						aux = t.casillas[i,(int)t.tamano.y-1-j].tex.GetPixels32();
					// Pixel (k,l) of cell (i,j) goes to row j*32+l and column i*32+k of a
					// row-major image that is 32*tamano.x wide. For example, with tamano.x=20,
					// cell (1,0) and k=3, l=2 give 35+2*640=1315. This assumes 32x32 cell
					// textures.
					for(int k=0;k<32;k++)
						for(int l=0;l<32;l++)
							total[i*32+k+j*32*32*(int)(t.tamano.x)+l*32*(int)(t.tamano.x)]=aux[l*32+k];
				}
				
			}
			terreno.SetPixels32(total);
			terreno.Apply();
			SaveTextureToFile(terreno,ruta);
		}
	}
	
	public void SaveTextureToFile (Texture2D texture, string fileName) {
		var bytes = texture.EncodeToPNG ();
		File.WriteAllBytes (fileName, bytes);
	}
	
	/// <summary>
	/// When c2 is mostly opaque (alpha above 100) its RGB replaces c1's, and c1's alpha is kept.
	/// Otherwise c1 is returned unchanged.
	/// </summary>
	public Color32 SumarColores(Color32 c1, Color32 c2)
	{
		if(c2.a>100)
		{
			c1.b=c2.b;
			c1.g=c2.g;
			c1.r=c2.r;
		}
		return c1;
	}
	
	/// <summary>
	/// Maps cell class names to texture names under Resources/Texturas; "Libre" is the floor used
	/// for texVacia and the cache name.
	/// </summary>
	public virtual void CrearTabla()
	{
		texturas = new Hashtable();
		texturas.Add("Pared","Pared2");
		texturas.Add("Libre","Suelo2");
		texturas.Add("Malo","Malo32");
		texturas.Add("Manzana","Manzana32");
		texturas.Add("Tunel","Tunel32");
		texturas.Add("Llave","Llave32");
		texturas.Add("Puerta","Puerta32");
		texturas.Add("Botella","Botella32");
		texturas.Add("Invisible","Invisible");
	}
	
	public virtual void InicializarSerpiente()
	{
		// Builds a four-segment snake on row 10, with the head (8,10) first and the tail at
		// (5,10). Each segment gets one direction entry, all 0.
		s.comiendo=-1;
		s.tiempoant = Time.time;
		
		s.posiciones = new List<Vector2>(); s.posiciones.Add(new Vector2(8,10));
		s.posiciones.Add(new Vector2(7,10)); s.posiciones.Add(new Vector2(6,10)); s.posiciones.Add(new Vector2(5,10));
		s.direcciones = new List<int>();
		s.direcciones.Add(0); s.direcciones.Add(0); s.direcciones.Add(0); s.direcciones.Add(0); 
		
	}
	
	// Use this for initialization
	public virtual void Start () {
		iniciado=true;
		muerto=false;
		// The game starts paused; the pause-screen button sets activo.
		activo=false;
		CrearTextura ();

	}
	
	// Update is called once per frame
	public virtual void Update () {
		if(activo&&iniciado)
		{
			s.Actualizar();
			ActualizarTablero();
			// muerto is checked again because the earlier steps of this frame may have set it.
			if(!muerto)
			ComprobarColisiones();
		}
		
	}
	#region Actualizar
	public void ActualizarTablero()
	{
		// Count is re-read on every pass, so a cell appended during the loop (such as a new
		// Manzana) is also updated in the same pass.
		for(int i=0;i<dibujables.Count;i++)
			dibujables[i].Actualizar();
	}
	
	public void ComprobarColisiones()
	{
		s.ComprobarAutocolision();
		// The board check is skipped once self-collision has already ended the game.
		if(!muerto)
		t.ComprobarColision();
	}
	
	/// <summary>
	/// Keeps sampling random cells until it finds one whose runtime type is exactly Casilla (any
	/// subclass is rejected) that the snake does not occupy. This needs at least one such cell to
	/// exist. The new Manzana replaces that grid entry and joins dibujables, because it is not part
	/// of the baked texture.
	/// </summary>
	public virtual void CrearManzana()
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
	/// <summary>
	/// Clearing activo stops Update and freezes the timer.
	/// </summary>
	public void Morir()
	{
		muerto=true;
		activo=false;
		asource.PlayOneShot(clips[5]);
		StartCoroutine(MostrarAds());
		
	}
	
	/// <summary>
	/// After one second, shows an ad and raises the button row by two button heights. For example,
	/// buty goes from 867 to 441 when tambuty is 213.
	/// </summary>
	private IEnumerator MostrarAds()
	{
		yield return new WaitForSeconds(1);
		AdvertismentHandler.ShowAds();
		buty-=2*tambuty;
	}
	
	/// <summary>
	/// These are empty hooks for subclasses; FuncLevel overrides MManzana and CManzana.
	/// </summary>
	public virtual void MMalos()
	{
	}
	
	public virtual void MManzana()
	{
	}
	
	public virtual void CManzana()
	{
	}
	
	public void Ganar()
	{
		if(!clasica){
			// -1 means no time is stored yet, so the first win always records. Later wins record
			// only a smaller time.
			if(tiempo<PlayerPrefs.GetInt("TIEMPO"+level,-1) || PlayerPrefs.GetInt("TIEMPO"+level,-1)==-1)
				PlayerPrefs.SetInt("TIEMPO"+level,tiempo);
			// Unlocks the next level only when this level is the highest one unlocked and below
			// Menu.NUMLEVELS. For example, with level 3, MAX 3 and SEL 3, both MAX and SEL become
			// 4.
			if(PlayerPrefs.GetInt("MAX",1)<=level && level<Menu.NUMLEVELS)
			{
				if(PlayerPrefs.GetInt("SEL",1)==level) PlayerPrefs.SetInt("SEL",level+1);
				PlayerPrefs.SetInt("MAX",level+1);
				PlayerPrefs.Save();
				
			}
		}
		activo=false;
		ganar=true;
		asource.PlayOneShot(clips[4]);
		StartCoroutine(MostrarAds());
	}
	
	#endregion
	
	public virtual void DibujarParado()
	{
		
		// The button toggles activo and parado together, and it does nothing once the snake is
		// dead.
		if(GUI.Button(new Rect(boxparadox+boxparadoTamx/2-iniciox/4,Screen.height/2-iniciox/4,iniciox/2,iniciox/2),iconos[0]) && !muerto)
			{activo=!activo;parado=!parado;}
	}
	/// <summary>
	/// This is the end screen: it shows the final snake length, and two buttons pass a message
	/// containing that length to Social.
	/// </summary>
	public virtual void MostrarSocial()
	{
		GUI.Box(boxparadoRect,"");
		GUILayout.BeginArea(new Rect(boxparadox,boxparadoy,boxparadoTamx,boxparadoTamy/3));
		GUILayout.FlexibleSpace();
		GUILayout.Label("YOUR SNAKE WAS "+s.posiciones.Count+" UNITS LONG");
		GUILayout.Label("SHARE YOUR SCORE!");
		GUILayout.FlexibleSpace();
		GUILayout.EndArea();
		if(GUI.Button(new Rect(boxparadox+boxparadoTamx/2-offset-tambut,boxparadoy+boxparadoTamy*5/12-tambut/2,tambut,tambut),iconos[1])){
						Social.ShareFB("Modern Snake","Dorlelin Apps" ,"I have scored a snake "+s.posiciones.Count+" units long in Modern Snake. http://modernsnake.example/modern-snake.html");}
		if(GUI.Button(new Rect(boxparadox+boxparadoTamx/2+offset,boxparadoy+boxparadoTamy*5/12-tambut/2,tambut,tambut),iconos[2])){
						Social.ShareT("I have scored a snake "+s.posiciones.Count+" units long in Modern Snake. @Zribeapps");}
	}
	
	
	
}
