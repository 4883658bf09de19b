/*
 * Turns screen touches into aiming, walking, shooting and zooming for the FPSController and
 * GunHanddle on the same object, and draws the buttons and two pause menus. Awake fetches those
 * components and Start builds the touch regions from the screen size, and Update needs both. The
 * menus freeze play by setting Time.timeScale to zero; their buttons set it back to 1 and then
 * resume, reload the current scene or load scene 0.
 */
using UnityEngine;
 
[RequireComponent(typeof(FPSController))]
public class FPSInputController : MonoBehaviour
{
    private GunHanddle gunHanddle;
    private FPSController FPSmotor;
 
    private TouchScreenVal touchMove;
    private TouchScreenVal touchAim;
    private TouchScreenVal touchShoot;
    private TouchScreenVal touchZoom;

	public Texture ZoomButton;
	public Texture HitButton;
	public Texture pauseButton;
	public Texture playButton;
	public Texture paused;
	public Texture deer;
	
	public Texture play;
	public Texture resume;
	public Texture replay;
	public Texture menu;
	
	private bool escape;
	private bool paus;
	
	public GUISkin skin;
	public GUIStyle style;
	public Texture spareButtonTexture;
	public AudioClip sound;
 
    void Start()
	{
		escape = false;
		paus = false;
        Application.targetFrameRate = 60;
 
        touchMove = new TouchScreenVal(new Rect(0, 0, Screen.width/1.5f, Screen.height));
        touchAim  = new TouchScreenVal(new Rect(Screen.width/2, 0, Screen.width, Screen.height));
        // Shoot and zoom are fixed-pixel squares placed from the right edge and the vertical
        // centre; on a 600-pixel-tall screen the shoot square starts at y = 0.
        touchShoot= new TouchScreenVal(new Rect(Screen.width - 180, Screen.height/2 - 300, 150, 150));
        touchZoom = new TouchScreenVal(new Rect(Screen.width - 160, Screen.height/2 - 60, 100, 100));
    }
 
    void Awake() {
        FPSmotor = GetComponent<FPSController>();
        gunHanddle = GetComponent<GunHanddle>();
    }
 
    void Update () {
        // The move region drives both aiming, through its drag direction, and walking, through its
        // touch direction below.
        Vector2 tempAxis = touchMove.OnDragDirection(true);
        FPSmotor.Aim(tempAxis);
 
        tempAxis = touchMove.OnTouchDirection(false);
        // The 2D touch axis becomes x and z, so walking stays on the ground plane.
        FPSmotor.Move(new Vector3(tempAxis.x, 0, tempAxis.y));
 
        FPSmotor.Jump(Input.GetButton("Jump"));
 
        if (touchShoot.OnTouchPress())
		{
            gunHanddle.Shoot();
        }
	
        if (touchZoom.OnTouchPress())
		{
            gunHanddle.Zoom();
        }
    }
	
	void OnGUI()
    {
		// The drawn images are placed by screen fractions; at 1280 pixels wide the zoom image
		// starts near x = 1085.
		GUI.DrawTexture(new Rect(Screen.width/1.18f, Screen.height/1.4f, Screen.width/7.5f, Screen.height/5.5f), ZoomButton);
		GUI.DrawTexture(new Rect(Screen.width/1.18f, Screen.height/2.5f, Screen.width/7.5f, Screen.height/5.5f), HitButton);
		if(GUI.Button(new Rect(Screen.width/1.1f, Screen.height/36, 60, 60), pauseButton))
		{
			paus = true;
			escape = false;
		}
		// On every OnGUI call while paused, time and audio stay frozen and the menu is redrawn.
		if (paus)
		{      
			HeyzapAds.start("YOUR_HEYZAP_PUBLISHER_ID", HeyzapAds.FLAG_NO_OPTIONS);
            HZInterstitialAd.show( string.Empty );
			
			GUI.skin = skin;
			Time.timeScale = 0;
			AudioListener.pause = true;
			GUI.Box (new Rect(Screen.width/4.5f, Screen.height/3.5f, Screen.width/1.8f, Screen.height/1.8f), paused);
			if(GUI.Button(new Rect(Screen.width/3.7f, Screen.height/1.8f, Screen.width/7.5f, Screen.height/5.5f), replay))
			{
				// timeScale carries over between scenes, so it is set back to 1 here or the
				// reloaded scene would start frozen.
				Application.LoadLevel(Application.loadedLevel);
				Time.timeScale = 1;
				AudioListener.pause = false;
				paus=false;
			}
			if(GUI.Button(new Rect(Screen.width/2.25f, Screen.height/1.8f, Screen.width/7.5f, Screen.height/5.5f), resume))
			{
				Time.timeScale = 1;
				AudioListener.pause = false;
				paus=false;
			}
			if(GUI.Button(new Rect(Screen.width/1.65f, Screen.height/1.8f, Screen.width/7.5f, Screen.height/5.5f), menu ))
			{
				Application.LoadLevel(0);
				Time.timeScale = 1;
				AudioListener.pause = false;
				paus=false;
			}
		}
		// Escape and the pause button each clear the other's flag, so only one menu shows, and Escape
		// lets the sound that the pause menu stopped play again; the Android back key arrives as Escape.
		if(Input.GetKey(KeyCode.Escape))
		{
			escape=true;
			paus = false;
			AudioListener.pause = false;
		}
		// This menu freezes time but leaves audio playing.
		if (escape)
		{
			GUI.skin = skin;
			Time.timeScale = 0;
			GUI.Box (new Rect(Screen.width/4.5f, Screen.height/3.5f, Screen.width/1.8f, Screen.height/1.8f), deer);
			if(GUI.Button(new Rect(Screen.width/3.7f, Screen.height/1.8f, Screen.width/7.5f, Screen.height/5.5f), resume))
			{
				Time.timeScale = 1;
				escape=false;
			}
			if(GUI.Button(new Rect(Screen.width/2.25f, Screen.height/1.8f, Screen.width/7.5f, Screen.height/5.5f), replay))
			{
				Application.LoadLevel(Application.loadedLevel);
				Time.timeScale = 1;
				escape = false;
			}
			if(GUI.Button(new Rect(Screen.width/1.65f, Screen.height/1.8f, Screen.width/7.5f, Screen.height/5.5f), menu ))
			{
				// Scene 0 is the first scene in the build list.
				Application.LoadLevel(0);
				Time.timeScale = 1;
				escape=false;
			}
		}
	}
}
