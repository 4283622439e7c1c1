using UnityEngine;

/***
 ****
 * Establece la clase Social con los métodos comunes a las redes sociales
 ****
 ***/
public class Social : MonoBehaviour {
	
	/***
	 ****
	 * Método que comparte en facebook en función de los parámetros dados
	 ****
	 ***/
	public static void ShareFB(string name, string caption, string description){
		// Opens the Facebook feed dialog in the browser. The caller's texts are URL-escaped.
		Application.OpenURL ("http://www.facebook.com/dialog/feed?app_id=YOUR_FACEBOOK_APP_ID&link=" +WWW.EscapeURL ("http://blog.example/2013/09/modern-snake.html")+ 
		                     "&picture="  +WWW.EscapeURL ("http://images.example/artwork.png") + 
		                     "&name=" +WWW.EscapeURL (name)+ 
		                     "&caption=" +WWW.EscapeURL (caption) + 
		                     "&description=" +WWW.EscapeURL (description)+ 
		                     "&redirect_uri=http://blog.example/");
	}
	
	/***
	 ****
	 * Método que comparte un tweet en función de los parámetros dados
	 ****
	 ***/
	public static void ShareT(string text){
		
		// Opens a Twitter intent with the text, the game link, a related account and the language.
		Application.OpenURL("http://twitter.com/intent/tweet?text="+WWW.EscapeURL(text)+"&url=" + WWW.EscapeURL("http://blog.example/2013/09/modern-snake.html")+
		                    "&related="+WWW.EscapeURL ("GameStudioExample")+"&lang="+WWW.EscapeURL ("en"));
	}
}
