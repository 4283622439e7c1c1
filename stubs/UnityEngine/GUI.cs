// Stand-in for Unity's immediate-mode GUI (not Unity's code): nothing is drawn; every call of a frame
// is recorded for the start to print, and buttons and toggles answer to the input given for that frame.
namespace UnityEngine
{
	public class GUIStyle
	{
		public int fontSize;
		public float fixedWidth;
		public RectOffset overflow = new RectOffset();
		public Vector2 contentOffset;
	}

	public class RectOffset
	{
		public int right;
	}

	public class GUISkin : Object
	{
		public GUIStyle button = new GUIStyle();
		public GUIStyle label = new GUIStyle();
		public GUIStyle box = new GUIStyle();
		public GUIStyle toggle = new GUIStyle();
	}

	public class GUIContent
	{
	}

	public class GUILayoutOption
	{
	}

	public static class GUI
	{
		public static GUISkin skin;

		public static void Box(Rect rect, string texto)
		{
			Motor.Anotar("Box", rect, texto);
		}

		public static bool Button(Rect rect, string texto)
		{
			return Motor.Control("Button", rect, texto);
		}

		public static bool Button(Rect rect, Texture2D tex)
		{
			return Motor.Control("Button", rect, tex?.name);
		}

		public static void DrawTexture(Rect rect, Texture2D tex)
		{
			Motor.Anotar("DrawTexture", rect, tex?.name);
		}

		public static void Label(Rect rect, string texto)
		{
			Motor.Anotar("Label", rect, texto);
		}
	}

	// Sin maquetación: los controles de GUILayout no tienen Rect y solo se pulsan por su nombre.
	public static class GUILayout
	{
		public static void BeginArea(Rect rect) { Motor.Anotar("BeginArea", rect, null); }
		public static void EndArea() { Motor.Anotar("EndArea", null, null); }
		public static void BeginVertical() { Motor.Anotar("BeginVertical", null, null); }
		public static void EndVertical() { Motor.Anotar("EndVertical", null, null); }
		public static void BeginHorizontal() { Motor.Anotar("BeginHorizontal", null, null); }
		public static void EndHorizontal() { Motor.Anotar("EndHorizontal", null, null); }
		public static void Space(float pixeles) { Motor.Anotar("Space", null, null); }
		public static void FlexibleSpace() { Motor.Anotar("FlexibleSpace", null, null); }
		public static GUILayoutOption Height(float alto) { return new GUILayoutOption(); }
		public static GUILayoutOption Width(float ancho) { return new GUILayoutOption(); }

		public static void Label(string texto, params GUILayoutOption[] opciones)
		{
			Motor.Anotar("Label", null, texto);
		}

		public static void Label(Texture2D tex, params GUILayoutOption[] opciones)
		{
			Motor.Anotar("Label", null, tex?.name);
		}

		public static bool Toggle(bool valor, string texto, params GUILayoutOption[] opciones)
		{
			return Motor.Control("Toggle", null, texto) ? !valor : valor;
		}
	}
}
