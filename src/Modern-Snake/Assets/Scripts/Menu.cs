/*
 * Runs a menu drawn with Unity's immediate-mode GUI that has three screens: main, level select and
 * classic-mode options. Start sizes every rectangle and font from the screen size and loads saved
 * choices from PlayerPrefs. OnGUI then draws the background and the screen that the menu field
 * selects. Buttons change that field or write settings straight to PlayerPrefs. The play controls
 * save the prefs and start Load, which switches scenes after the current frame ends.
 */
using UnityEngine;
using System.Collections;

public class Menu : MonoBehaviour {
	public const int NUMLEVELS = 30;

	public GUISkin[] skin;
	public Texture2D[] tex;
	public Hashtable texturas;
	private float offset;

	/* Opciones del menú principal */
	private float playx;
	private float playy;
	private float playtamx;
	private float playtamy;
	private Rect levelrect;
	private float clasicx;
	private Rect clasicrect;

	private float backtam;
	private Rect backrect;
	private Rect soundrect;
	
	private float socialtam;
	private Rect twitterrect;

	/* Opcines del modo clásico */
	private float ttam;
	private float boxx;
	private float boxtamx;
	private Rect boxrect;
	private int guibut;
	private int guilabel;
	private int guitoggle;
	private int guitogglewidth;
	/// <summary>
	/// Selected entry of each classic option column: 0 size, 1 speed, 2 style, indexed like
	/// options.
	/// </summary>
	private int[] optionSel;
	private string[][] options;
	private string[] optionTitles;
	private float playclasictam;
	private float playclasicx;
	private Rect playclasicrect;
	
	private enum menus {principal,levels,classic};

	/* Opciones del modo niveles */
	private Rect playlevelrect;
	private float levelantx;
	private float levelanty;
	private float levelposx;
	private Rect levelantrect;
	private Rect levelposrect;
	private float levelboxx;
	private Rect levelboxrect;
	private bool paredes;
	private Rect pantalla;
	/// <summary>
	/// One-based selected level; the arrow buttons keep it within 1..nivelMax.
	/// </summary>
	private int nivelSel;
	private int nivelMax;

	/* Colores */
	private int tema;
	public Texture2D[] texBasico;
	public Texture2D[] texLevels;

	/* Sonido */
	public AudioClip[] clips;
	public AudioSource asource;
	
	/* Menus */
	menus menu;

	/***
	 ****
	 * Método para inicializar las variables
	 ****
	 ***/
	void Start () {
		// Font sizes use integer division of the screen height, e.g. 720/24 gives a label size of
		// 30.
		guibut = Screen.height/40;
		guilabel = Screen.height/24;
		guitoggle = Screen.height/42;
		guitogglewidth = Screen.width/8;
		
		pantalla = new Rect(0,0,Screen.width,Screen.height);


		/* Principal */
		offset = Screen.height / 40;
		playtamx = Screen.height*2/5;
		playtamy = playtamx;

		// The level and classic buttons are squares of side height*2/5, placed 2*offset apart
		// around the centre. For a 1920x1080 screen: side 432, offset 27, playx 501 and clasicx
		// 987.
		playx = Screen.width/2 - playtamx - offset;
		playy = Screen.height/2-playtamy/2;

		clasicx = Screen.width/2 + offset;

		levelrect = new Rect(playx,playy,playtamx,playtamy);
		clasicrect = new Rect(clasicx,playy,playtamx,playtamy);

		backtam = Screen.height/4;
		backrect = new Rect(offset,Screen.height-backtam-offset,backtam,backtam);

		socialtam = Screen.height/5;
		twitterrect = new Rect(offset,offset,socialtam,socialtam);
		soundrect = new Rect(Screen.width-socialtam-offset,offset,socialtam,socialtam);

		/* Niveles */
		ttam = Screen.height*2/3-2*offset;
		boxtamx = Screen.width-3*offset-ttam;
		boxx = 2*offset + ttam;
		boxrect = new Rect(boxx,offset,boxtamx,ttam);
		
		// Integer arithmetic, e.g. 1080*95/300 = 342.
		playclasictam = Screen.height*95/300;
		playclasicx = Screen.width/2 - playclasictam/2;
		playclasicrect = new Rect(playclasicx,Screen.height-playclasictam-offset,playclasictam,playclasictam);
		playlevelrect = new Rect(Screen.width-offset-playclasictam,Screen.height-playclasictam-offset,playclasictam,playclasictam);
		
		// The level-select arrows are centred on the preview's height beside it. At 1920x1080: y =
		// 27+333-135 = 225, preview x 627, left arrow x 330, right arrow x 1320.
		levelanty = offset + ttam/2 - backtam/2;
		levelboxx = Screen.width/2 - ttam/2;
		levelantx = levelboxx - offset - backtam;
		levelposx = levelboxx + ttam + offset;
		
		levelantrect = new Rect(levelantx,levelanty,backtam,backtam);
		levelposrect = new Rect(levelposx,levelanty,backtam,backtam);
		// The info box sits under the preview and takes the leftover height, 1080-81-666 = 333.
		levelboxrect = new Rect(levelboxx,2*offset+ttam,ttam,Screen.height-3*offset-ttam); 
	
		
		/* Configuración */
		menu = menus.principal;
		
		optionSel = new int[3];
		// Saved values are mapped to column indices: size 20/30/40 becomes 0..2 (default 30 gives
		// 1) and speed 3..5 becomes 0..2.
		optionSel[0] =  (PlayerPrefs.GetInt("TAMANO", 30)-20)/10;
		optionSel[1] =  PlayerPrefs.GetInt("VELOCIDAD", 4)-3;
		// Random style shows as entry 0 and draws a new COLORES in 0..2 on every start; a fixed
		// style is shown one entry higher.
		if(PlayerPrefs.GetInt("RANDOM", 1) == 1)
		{
			optionSel[2] = 0;
			PlayerPrefs.SetInt("COLORES", Random.Range(0,3));
		}
		
		else
			optionSel[2] = PlayerPrefs.GetInt("COLORES", 0)+1;
		
		optionTitles = new string[3];
		options = new string[3][];
		
		optionTitles[0] = "SIZE";
		optionTitles[1] = "SPEED";
		optionTitles[2] = "STYLE";
		
		options[0] = new string[3];
		options[1] = new string[3];
		options[2] = new string[4];
		
		options[0][0] = "SMALL";
		options[0][1] = "MEDIUM";
		options[0][2] = "LARGE";
		
		options[1][0] = "SLOW";
		options[1][1] = "NORMAL";
		options[1][2] = "FAST";
		
		options[2][0] = "RANDOM";
		options[2][1] = "FOREST";
		options[2][2] = "MOUNTAIN";
		options[2][3] = "ARID";
		
		// Any stored value other than 1 turns walls off, and the key is written back as a plain 0
		// or 1.
		paredes = (PlayerPrefs.GetInt("PAREDES", 1)==1);
		if(paredes){
			PlayerPrefs.SetInt("PAREDES",1);
		}	
		else{
			PlayerPrefs.SetInt("PAREDES", 0);
		}

		nivelSel = PlayerPrefs.GetInt("SEL", 1);
		nivelMax = PlayerPrefs.GetInt("MAX", 1);
		if(PlayerPrefs.GetInt("AUDIO",1) == 0) asource.mute = true;

		AdvertismentHandler.Init();
		
		// Has to run after the sizes above are computed, because it copies them into the skin.
		CalculaSize();
	}
	
	/// <summary>
	/// Writes sizes into the shared skin[0] asset; each toggle gets a third of the options box, so
	/// three columns fit across it.
	/// </summary>
	private void CalculaSize(){
		skin[0].button.fontSize = guibut;
		skin[0].label.fontSize = guilabel;
		skin[0].box.fontSize = guilabel;
		skin[0].toggle.fontSize = guitoggle;
		
		skin[0].toggle.fixedWidth = boxtamx/3f;
		skin[0].toggle.overflow.right = (int)(-boxtamx/1.42f/3f);
		Vector2 aux = skin[0].toggle.contentOffset;
		aux.x = guitogglewidth/2;
		skin[0].toggle.contentOffset = aux;
	}
	
	/// <summary>
	/// Unity may call this several times per frame; the background is painted first so the active
	/// screen draws over it.
	/// </summary>
	void OnGUI(){
		GUI.skin = skin[0];
		GUI.DrawTexture(pantalla,tex[0]);
		switch(menu){
		
		case menus.principal:
			Principal();
			break;
		case menus.levels:
			Levels();
			break;	
		case menus.classic:
			Classic();
			break;
		}
		
	}
	
	private void Principal(){
		GUI.skin = skin[2];

		if(GUI.Button(levelrect, tex[8])){
			asource.PlayOneShot(clips[0]);
			menu = menus.levels;
		}
		
		if(GUI.Button(clasicrect, tex[9])){
			asource.PlayOneShot(clips[0]);
			menu = menus.classic;
		}
		
		GUI.skin = skin[0];
		
		if(GUI.Button(twitterrect,tex[3])){
			asource.PlayOneShot(clips[0]);		
			Application.OpenURL("https://twitter.com/GameStudioExample");
		}
		
		// Reads AUDIO on every call, so the icon always shows the current state, and a click flips
		// both the pref and the mute flag.
		if(PlayerPrefs.GetInt("AUDIO",1) == 1){
			if(GUI.Button(soundrect,tex[4])){
				asource.PlayOneShot(clips[0]);		
				PlayerPrefs.SetInt("AUDIO", 0);
				asource.mute = true;
			}
		}
		else{
			if(GUI.Button(soundrect,tex[5])){
				asource.PlayOneShot(clips[0]);		
				PlayerPrefs.SetInt("AUDIO", 1);
				asource.mute = false;
			}
		
		}

	}
	
	/// <summary>
	/// Draws the level preview, the back and play buttons, the arrows that only appear when a move
	/// is allowed, and an info box with the level's best time.
	/// </summary>
	private void Levels(){
		DibujaTableroLevel();

		if(GUI.Button(backrect,tex[10])){
			asource.PlayOneShot(clips[0]);	
			menu = menus.principal;
		}
		
		GUI.skin = skin[2];

		if(GUI.Button(playlevelrect,tex[1])){
			PlayerPrefs.Save();
			StartCoroutine(Load("Level"+nivelSel));
		}

		GUI.skin = skin[0];

		// The previous arrow is hidden at level 1. The new SEL is saved right away because
		// DibujaTableroLevel reads the preview index from it.
		if(nivelSel>1){
			if(GUI.Button(levelantrect,tex[12])){
				asource.PlayOneShot(clips[0]);	
				nivelSel--;
				PlayerPrefs.SetInt("SEL",nivelSel);
			}
		}

		GUI.Box(levelboxrect,string.Empty);
		GUILayout.BeginArea(levelboxrect);

		GUILayout.FlexibleSpace();

		GUILayout.Label("LEVEL "+nivelSel);

		GUILayout.BeginHorizontal();

		GUILayout.FlexibleSpace();

		GUILayout.Label(tex[2],GUILayout.Width(2*guilabel),GUILayout.Height(2*guilabel));
		// The stored time is in seconds, and -1 means there is no record yet; e.g. 125 shows as
		// "02:05".
		float tiempo = PlayerPrefs.GetInt("TIEMPO"+nivelSel,-1);
		if(tiempo>=0) GUILayout.Label(((int)(tiempo/60)).ToString("00")+":"+(tiempo%60).ToString("00"),GUILayout.Height(2*guilabel));
		else GUILayout.Label("--:--",GUILayout.Height(2*guilabel));

		GUILayout.FlexibleSpace();

		GUILayout.EndHorizontal();

		GUILayout.FlexibleSpace();

		GUILayout.EndArea();

		// The next arrow only goes up to the highest level reached, MAX.
		if(nivelSel<nivelMax){

			if(GUI.Button(levelposrect,tex[11])){

				nivelSel++;

				PlayerPrefs.SetInt("SEL",nivelSel);

				asource.PlayOneShot(clips[0]);	
			}

		}
	}
	
	/// <summary>
	/// Shows the size, speed and style columns plus a walls toggle; each column writes its own pref
	/// when it changes.
	/// </summary>
	private void Classic(){
		DibujaTablero();
		
		if(GUI.Button(backrect,tex[10])){
			asource.PlayOneShot(clips[0]);	
			menu = menus.principal;
		}
		
		GUI.Box(boxrect,string.Empty);
		GUILayout.BeginArea(boxrect);
		
		GUILayout.FlexibleSpace();
		
		GUI.skin.label.fontSize = guilabel;
		
		GUILayout.BeginHorizontal();
		
		for(int i=0;i<optionTitles.Length;i++)
		{
			GUILayout.BeginVertical();
			GUILayout.Label (optionTitles[i]);	
			optionSel[i] = ToggleList (optionSel[i], options[i],i);		
			GUILayout.EndVertical();			
		}
		
		GUILayout.EndHorizontal();
		
		GUILayout.BeginHorizontal();
		GUILayout.Space(boxtamx/3);
		paredes = GUILayout.Toggle(paredes , "WALLS",GUILayout.Height(ttam/7));
		GUILayout.EndHorizontal();
		
		// Rewritten on every GUI call so PAREDES always matches the toggle before play saves it.
		if(paredes){
			PlayerPrefs.SetInt("PAREDES", 1);
		}
		else{
			PlayerPrefs.SetInt("PAREDES", 0);
		}	
		
		GUILayout.FlexibleSpace();
		
		GUILayout.EndArea();
		
		GUI.skin = skin[2];
		
		if(GUI.Button(playclasicrect,tex[1])){
			PlayerPrefs.Save();
			StartCoroutine(Load("Basico"));
		}
		
		GUI.skin = skin[0];
	}
	
	
	/// <summary>
	/// Draws a radio group and returns the chosen index, clamped first into 0..length-1. Clicking
	/// the entry that is already chosen leaves it chosen. Only a newly picked entry writes its
	/// pref, using caso as the column: size 20+i*10, speed i+3, or style.
	/// </summary>
	public int ToggleList(int selected, string[] togglesName,int caso) {
		selected = selected < 0 ? 0 : selected >= togglesName.Length ? togglesName.Length - 1 : selected;

		GUILayout.BeginVertical();

		// Only the three-entry columns get this extra top padding.
		if(togglesName.Length==3)
		{
			GUILayout.Space(guilabel/2);
		}

		
		// draw all of the toggles
		for(int i = 0; i < togglesName.Length; i++) {
			GUILayout.BeginHorizontal();

			bool newSel = GUILayout.Toggle(selected == i, togglesName[i],GUILayout.Height(ttam/7));
			// if they clicked a new option
			if(newSel && selected != i) {
				selected = i;

				switch(caso){
				case 0:
					PlayerPrefs.SetInt("TAMANO", 20+selected*10);
					break;
				case 1:
					PlayerPrefs.SetInt("VELOCIDAD",selected+3);
					break;
				case 2:
					// Entry 0 turns random style on and draws a colour now; the other entries
					// store entry-1 as a fixed colour.
					if(selected == 0){
						PlayerPrefs.SetInt("RANDOM", 1);
						PlayerPrefs.SetInt("COLORES", Random.Range(0,3));
						}
					else{
						PlayerPrefs.SetInt("RANDOM", 0);
						PlayerPrefs.SetInt("COLORES",selected-1);
					}
					break;
				}
			}
			GUILayout.EndHorizontal();
		}

		GUILayout.EndVertical();

		return selected;
	}
	/// <summary>
	/// Picks the preview texture. With walls the index is 3*colour+size index, in 0..8, e.g. colour
	/// 1 with size 40 gives 5. Without walls it is 9+colour and size is ignored. An unmatched value
	/// adds nothing.
	/// </summary>
	private void DibujaTablero(){
		int caso;
		if(paredes){
			caso = 0;
			switch(PlayerPrefs.GetInt("COLORES",0)){
			case 0:
				caso += 0;
				break;
			case 1:
				caso += 3;
				break;
			case 2:
				caso += 6;
				break;
			}
			switch(PlayerPrefs.GetInt("TAMANO",30)){
			case 20:
				caso += 0;
				break;
			case 30:
				caso += 1;
				break;
			case 40:
				caso += 2;
				break;
			}
		}
		else{
			caso = 9;
			switch(PlayerPrefs.GetInt("COLORES",0)){
			case 0:
				caso += 0;
				break;
			case 1:
				caso += 1;
				break;
			case 2:
				caso += 2;
				break;
			}
		}

		GUI.DrawTexture(new Rect(offset,offset,ttam,ttam),texBasico[caso]);
	}

	private void DibujaTableroLevel(){
		// The preview index is SEL-1, because levels start at 1.
		GUI.DrawTexture(new Rect(levelboxx,offset,ttam,ttam),texLevels[PlayerPrefs.GetInt("SEL",1)-1]);

		GUI.skin = skin[1];
		
		// An empty button over the preview, drawn with skin[1], makes the image itself start the
		// level.
		if(GUI.Button(new Rect(levelboxx,offset,ttam,ttam),string.Empty)){
			PlayerPrefs.Save();
			StartCoroutine(Load("Level"+nivelSel));
		}

		GUI.skin = skin[0];
	}
	
	/***
	 ****
	 * Carga la escena dada la cadena
	 ****
	 ***/
	public static  IEnumerator  Load(string s){
		// Waits for the end of the frame so the current GUI pass finishes before the indicator
		// starts and the scene loads.
		yield return new WaitForEndOfFrame();
		Handheld.StartActivityIndicator();
		Application.LoadLevel(s);
	}
	
	/// <summary>
	/// Same as the string version, but loads the scene by build index.
	/// </summary>
	public static  IEnumerator  Load(int i){
		yield return new WaitForEndOfFrame();
		Handheld.StartActivityIndicator();
		Application.LoadLevel(i);
	}
}
