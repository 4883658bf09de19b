/*
 * Draws the main menu: a play button loads scene 1, another opens a store page, and pressing
 * Escape, caught in Update, opens a quit dialog.
 */
using UnityEngine;

public class load : MonoBehaviour {
	
	public Texture play;
	public Texture resume;
	public Texture replay;
	public Texture exit;
	bool escape;
	public Texture deer;
	public Texture yes;
	public Texture no;
	public Texture quit;
	public Texture add;
	public GUISkin skin;
		public GUIStyle style;
		public Texture btn7;
		
	void Start () {
	escape = false;
	
	
	
	}
	
	// Update is called once per frame
	void Update (){
		
		// GetKeyDown is true only on the frame the key goes down; escape then stays set until the
		// no button clears it.
		if(Input.GetKeyDown(KeyCode.Escape))
		{
		escape = true;	
		}
		
	}
	void OnGUI()
	{
		GUI.Box(new Rect(Screen.width,Screen.height,Screen.width,Screen.height),deer);
			GUI.DrawTexture(new Rect(Screen.width/8.5f, Screen.height/8.5f, Screen.width/1.8f, Screen.height/1.8f),deer);

		
				if(GUI.Button(new Rect(Screen.width/8.5f, Screen.height/1.6f,Screen.width/4f,Screen.height/3.5f),play))
				{
			
						Application.LoadLevel(1);
			
				
				}

				if(GUI.Button(new Rect(Screen.width/1.2f,Screen.height/1.5f,Screen.width/5f,Screen.height/5.5f),add))
				{
			
						Application.OpenURL("https://play.google.com/store/search?q=talbefen");
			
				
				}
		
			if(escape)
			{
				
				GUI.skin = skin;
				GUI.Box(new Rect(Screen.width/3.5f,Screen.height/3.2f,Screen.width/2.3f,Screen.height/3.1f),quit);
				// Yes quits the application; no reloads scene 0 and clears escape so the dialog
				// closes.
				if(GUI.Button(new Rect(Screen.width/2.7f,Screen.height/2.2f,Screen.width/11.5f,Screen.height/11.5f),yes))
				{
					Application.Quit();
				
				}
				if(GUI.Button(new Rect(Screen.width/1.8f,Screen.height/2.2f,Screen.width/11.5f,Screen.height/11.5f),no))
				{
			
					Application.LoadLevel(0);
					escape = false;
				
				}
			
			}
		
		// Replaces the button style of the current skin, then draws one auto-laid-out button with
		// btn7.
		GUI.skin.button = style;
    	GUILayout.Button(btn7);
	
	}
	
}
