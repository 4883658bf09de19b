/*
 * Tracks the player's health, turns accumulated damage into 10-point losses, and draws the
 * touch-control HUD, the health bar and, once health reaches zero, a game-over panel that freezes
 * time. ApplyDamage and playerInCombat are the public entry points. Update clamps health and sets
 * dead. OnGUI reads dead to draw the panel with restart and menu buttons, then draws the HUD and
 * calls show for the bar.
 */
using UnityEngine;
using System.Collections;

public class Health : MonoBehaviour {
	
	public GameObject player;
	/// <summary>
	/// Starting health only; Start copies it into CurrentHealth, which every other member reads and
	/// changes.
	/// </summary>
	int health=100;
	int damageCount=0;
	int CurrentHealth;
	bool playerFighting;

	public AudioClip[] Sounds;
	public GUITexture healthb;
	public GUIText healthbar;

	public Texture shoot, arr, joy, zoom;
	public Texture2D HealthBar1, HealthBar2, HealthBar3, HealthBar4, HealthBar5, HealthBar6, HealthBar7, HealthBar8, HealthBar9, HealthBar10, HealthBar11;

	public GUISkin Skin;
	public GUIStyle play, play1;
	public Texture ButtonTexture, menu, restart;
	public Texture Gameover;
	float timer=0;
	public bool dead;
	public AudioClip Damage;
	public AudioClip die;


	// Use this for initialization
	void Start () {
		CurrentHealth=health;
	}
	
	// Update is called once per frame
	void Update () {
		Screen.showCursor=false;
		print ("Player in Combat"+playerFighting);
			
		// Reaching zero is death.
		if(CurrentHealth<=0){
			// ApplyDamage called at 0 can leave -10 until this clamp runs; the text below then
			// shows 0.
			CurrentHealth=0;
			dead=true;
		}

		healthbar.text="Health: "+CurrentHealth;
	}

	void OnGUI(){

		if (dead) {
			GUI.skin=Skin;
			// Set on every GUI call while dead, so time stays frozen until a button sets it back
			// to 1 around the reload.
			Time.timeScale=0;
			GUI.Box(new Rect(Screen.width/3.6f,Screen.height/3.6f,600,400),Gameover);
			if(GUI.Button(new Rect(Screen.width/1.84f,Screen.height/1.9f,180,80),restart)){
				Time.timeScale=1;
				Application.LoadLevel(Application.loadedLevel);
				dead=false;
					
			}
			if(GUI.Button(new Rect(Screen.width/2.8f,Screen.height/1.9f,180,80),menu)){
				Application.LoadLevel(0);
				Time.timeScale=1;
				dead=false;
					
			}
			GUI.skin.button=play;	
			GUILayout.Button (ButtonTexture);

		}
	
		// Drawn whether or not the player is dead, after the game-over panel and therefore over
		// it.
		GUI.DrawTexture(new Rect(Screen.width/1.18f,Screen.height/1.4f,170,170),shoot);
		GUI.DrawTexture(new Rect(Screen.width/1.18f,Screen.height/2.5f,170,170),zoom);
		GUI.DrawTexture(new Rect(Screen.width/30,Screen.height/1.7f,300,300),arr);
		GUI.DrawTexture(new Rect(Screen.width/12,Screen.height/1.4f,200,200),joy);
		// HealthBar1 is drawn on every call; show then draws another bar over it only at exact
		// multiples of 10 below 100.
		GUI.Label (new Rect(Screen.width/25,Screen.height/200,1000,100),HealthBar1);
		show ();
	}

	public void ApplyDamage(int damage){
			damageCount = damageCount + damage;
			// Health falls each time the running total reaches 100, after which the total restarts.
			// For example, four hits of 25 cost 10 health, and so do four hits of 30.
			if (damageCount >= 100) {
				CurrentHealth = CurrentHealth - 10;
				audio.PlayOneShot(Damage);
				healthbar.text = "Health: " + CurrentHealth;
				damageCount = 0;
			}
	}

	public void playerInCombat(int combat){
		if(combat==1){
			
			playerFighting=true;
		}
		else{
			playerFighting=false;
		}
	}

	void show(){

		// Health starts at 100 and moves in steps of 10 with 0 as the floor, so each reachable
		// value below 100 has a texture, and at 100 only HealthBar1 shows.
		if (CurrentHealth == 90) {

			GUI.Label (new Rect(Screen.width/25,Screen.height/200,1000,100),HealthBar2);
		}

		else if (CurrentHealth == 80) {

			GUI.Label (new Rect(Screen.width/25,Screen.height/200,1000,100),HealthBar3);
		}

		 else if (CurrentHealth == 70) {
		
			GUI.Label (new Rect(Screen.width/25,Screen.height/200,1000,100),HealthBar4);
		}

		else if (CurrentHealth == 60) {
			
			GUI.Label (new Rect(Screen.width/25,Screen.height/200,1000,100),HealthBar5);
		}

		else if (CurrentHealth == 50) {

			GUI.Label (new Rect(Screen.width/25,Screen.height/200,1000,100),HealthBar6);
		}

		else if (CurrentHealth == 40) {

			GUI.Label (new Rect(Screen.width/25,Screen.height/200,1000,100),HealthBar7);
		}

		else if (CurrentHealth == 30) {

			GUI.Label (new Rect(Screen.width/25,Screen.height/200,1000,100),HealthBar8);
		}

		else if (CurrentHealth == 20) {

			GUI.Label (new Rect(Screen.width/25,Screen.height/200,1000,100),HealthBar9);
		}

		else if (CurrentHealth == 10) {
		
			GUI.Label (new Rect(Screen.width/25,Screen.height/200,1000,100),HealthBar10);
		}

		else if (CurrentHealth == 0) {
		
			GUI.Label (new Rect(Screen.width/25,Screen.height/200,1000,100),HealthBar11);
		}
	}
		

	IEnumerator wait(){
		// Waits only when run with StartCoroutine; WaitForSeconds uses scaled time, so it never
		// finishes while timeScale is 0.
		print (Time.time);
		yield return new WaitForSeconds(2);
		print(Time.time);
	}
		
}
