/*
 * Steers a navmesh agent toward gaurd and picks its animation from its distance to five enemy
 * transforms, then draws end-of-level panels. Update tests fixed distance bands each frame; the
 * 1-to-3 band sets the static dead flag, and losing every enemy sets deadWolf. OnGUI reads those
 * flags to show a lose panel with replay and menu, or a win panel with replay and next.
 */
using UnityEngine;

public class NavMesh4 : MonoBehaviour {
	
	public Texture level;
	public Texture level_c;
	public Texture replay;
	public Texture next;
	public Texture menu;
	
	public Transform enemy;
	public Transform enemy1;
	public Transform enemy2;
	public Transform enemy3;
	public Transform enemy4;
	public Transform gaurd;
	public Texture resume;
	bool deadWolf ; 
	public GUISkin skin;
	public GUIStyle style;
	public Texture btn7;
	
	private NavMeshAgent agent;
	
	public GameObject damage;
	
	
	/// <summary>
	/// Static, so it is shared by all instances and kept across level loads; Start and the buttons
	/// reset it so a reloaded scene does not open on the lose panel.
	/// </summary>
	static bool dead = false;
	void Start () {
		
		dead = false;
		deadWolf = false;
		
		agent = GetComponent<NavMeshAgent> ();
	}
	
	// Update is called once per frame
	void Update () {
		 // Hidden each frame and shown again only by the two nearest bands, so it shows only while
		 // some enemy is between 1 and 5 units away.
		 damage.SetActive(false);
		
		
		// Distances are checked while any enemy exists; a shot one counts as 0, which no band
		// matches.
		if (enemy || enemy1 || enemy2 || enemy3 || enemy4) 
		{
			float dis = enemy ? Vector3.Distance (enemy.position, transform.position) : 0;
			float dis1 = enemy1 ? Vector3.Distance (enemy1.position, transform.position) : 0; 
			float dis2 = enemy2 ? Vector3.Distance (enemy2.position, transform.position) : 0;
			float dis3 = enemy3 ? Vector3.Distance (enemy3.position, transform.position) : 0;
			float dis4 = enemy4 ? Vector3.Distance (enemy4.position, transform.position) : 0;
			
			// Bands are tested in order, so the nearest band wins: an enemy at 2.5 units triggers
			// death even if another is at 30.
			if ((dis > 1 && dis <= 3)||(dis1 > 1 && dis1 <= 3)||(dis2 > 1 && dis2 <= 3)||(dis3 > 1 && dis3 <= 3)||(dis4>1 && dis4 <= 3)) 
			{
				agent.SetDestination (gaurd.position);
				animation.Play ("death");
				damage.SetActive(true);
				
				// Only once the death clip is playing does the agent halt and the lose panel open
				// on the next GUI pass.
				if(animation["death"].enabled)
				{
				
					agent.Stop (true);
					print ("dead true");
					dead = true;
				}
			}
			
			else if ((dis > 3 && dis <= 5)||(dis1 > 3 && dis1 <= 5)||(dis2 > 3 && dis2 <= 5)||(dis3 > 3 && dis3 <= 5)||(dis4 >3 && dis4 <= 5)) 
			{
				agent.SetDestination (gaurd.position);
				animation.Play ("getHit");
				damage.SetActive(true);
				agent.Stop(true);
				
			}
			
			else if ((dis > 6 && dis <= 40) || (dis1 > 6 && dis1 <= 40) || (dis2 > 6 && dis2 <= 40) || (dis3 > 6 && dis3 <= 40)||(dis4 >6 && dis4 <= 40)) 
			{
				// Example: an enemy at 20 units, with none within 5, sends the agent toward gaurd
				// at 4.5 with the run clip.
				agent.speed = 4.5f;
				agent.SetDestination (gaurd.position);
				animation.Play ("run");
			}
			
			else if ((dis >  41 && dis <= 70) || (dis1 >  41 && dis1 <= 70) || (dis2 >  41 && dis2 <= 70) || (dis3 >  41 && dis3 <= 70) || (dis4 > 41 && dis4 <= 70) )
			{
				agent.speed = 2.0f;
				agent.SetDestination (gaurd.position);
				animation.Play ("walk");
			}
		} 
		else if(!enemy && !enemy1 && !enemy2 && !enemy3 && !enemy4)
			{
				// Reached once all five references read false, as Unity reports destroyed objects;
				// this sets the win flag.
				animation.Play("Take 001");
				agent.Stop(true);
				deadWolf = true;
			}
		
			
		
	}
	
	void OnGUI()
	{
		damage.SetActive(false);
		if (dead) 
		{
			GUI.skin = skin;
			// Sizes are fractions of the screen: at 1800 by 1000 the box starts at 400, about 286
			// and is 1000 by about 556.
			GUI.Box(new Rect(Screen.width/4.5f, Screen.height/3.5f, Screen.width/1.8f, Screen.height/1.8f), level);
			if (GUI.Button (new Rect (Screen.width / 3.5f, Screen.height / 1.8f, Screen.width / 6.5f, Screen.height / 5.5f), replay)) 
			{
				dead = false;
				Application.LoadLevel (Application.loadedLevel);
			}
			
			
			if (GUI.Button (new Rect (Screen.width / 1.85f, Screen.height / 1.8f, Screen.width / 6.5f, Screen.height / 5.5f), menu)) 
			{
				dead = false;
				Application.LoadLevel (0);
			}
			
		}
		
		
		if(deadWolf)
		{
			
			GUI.skin = skin;
			
			GUI.Box(new Rect(Screen.width/4.5f, Screen.height/3.5f, Screen.width/1.8f, Screen.height/1.8f),level_c);
			AudioListener.pause = true;
			if (GUI.Button (new Rect (Screen.width / 3.5f, Screen.height / 1.8f, Screen.width / 6.5f, Screen.height / 5.5f), replay)) 
			{
				Application.LoadLevel (Application.loadedLevel);
				AudioListener.pause = false;
				deadWolf = false;
			}
			
			if (GUI.Button (new Rect (Screen.width / 1.85f, Screen.height / 1.8f, Screen.width / 6.5f, Screen.height / 5.5f), next)) 
			{
				Application.LoadLevel (Application.loadedLevel + 1);
				AudioListener.pause = false;
				deadWolf = false;
			}
			
		}
    }
}
