/*
 * Uses the same distance-band control as the other NavMesh classes, for four enemy transforms,
 * driving this object's NavMeshAgent and animation each Update. Any enemy in a nearer band
 * overrides the others. A distance in (1,3] plays death and sets the shared dead flag, and (3,5]
 * plays getHit and stops. From about 6 to 40 the agent runs toward gaurd at 4.5, and from about 41
 * to 70 it walks at 2. When all four enemies are destroyed or unassigned, deadWolf drives the
 * panel with replay and next, while dead drives the panel with replay and menu.
 */
using UnityEngine;
using UnityEngine.UI;

public class NavMesh3 : MonoBehaviour {
	
	public Texture level,level_c, replay,next,menu;
	public Transform enemy,enemy1,enemy2,enemy3,gaurd;
	public Texture resume;
	bool deadWolf;
	
	public Texture btn7;
	public GameObject damage;
	public GUIStyle style;
	public GUISkin skin;
	/// <summary>
	/// Static, so all NavMesh3 instances share it; each instance's Start clears it.
	/// </summary>
	static bool  dead =false;
	private UnityEngine.NavMeshAgent agent;
	
	void Start () {
		dead = false;
		deadWolf = false;
		agent = GetComponent<UnityEngine.NavMeshAgent>();
	}
	void Update () {
		damage.SetActive(false);
		if (enemy || enemy1 || enemy2 || enemy3 ) {
			// A shot enemy counts as 0, which no band matches.
			float distEnemy = enemy ? Vector3.Distance (enemy.position, this.transform.position) : 0;
			float distEnemy1 = enemy1 ? Vector3.Distance (enemy1.position, this.transform.position) : 0;
			float distEnemy2 = enemy2 ? Vector3.Distance (enemy2.position, this.transform.position) : 0;
			float distEnemy3 = enemy3 ? Vector3.Distance (enemy3.position, this.transform.position) : 0;
			
			// Every enemy triggers death within (1,3].
			if ((distEnemy > 1 && distEnemy <=3)||(distEnemy1 > 1 && distEnemy1 <=3)||(distEnemy2 > 1 && distEnemy2 <=3)||(distEnemy3 >1 && distEnemy3 <=3)) {
				
				agent.SetDestination (gaurd.position);
				animation.Play ("death");
				damage.SetActive(true);
				// dead is set only when the death state reports enabled right after Play; the
				// damage object is shown either way.
				if (animation["death"].enabled == true)
				{
					agent.Stop (true);
					print("dead true");
					dead=true;
				}
				
			} else if ((distEnemy > 3 && distEnemy <=5) || (distEnemy1 > 3 && distEnemy1 <=5)|| (distEnemy2 > 3 && distEnemy2 <=5)|| (distEnemy3 > 3 && distEnemy3 <=5)) {
				
				agent.SetDestination (gaurd.position);
				animation.Play ("getHit");
				damage.SetActive(true);
				agent.Stop (true);
				
			} else if ((distEnemy >=6 && distEnemy <= 40)||(distEnemy1 >6 && distEnemy1 <= 40)||(distEnemy2 >6 && distEnemy2 <= 40)||(distEnemy3 >6 && distEnemy3 <= 40)) {
				
				// Only enemy matches exactly 6 and exactly 41; for the other three, those edges
				// fall into no band.
				agent.speed=4.5f;
				agent.SetDestination (gaurd.position);
				
				animation.Play ("run");
				
			} else if ((distEnemy >= 41 && distEnemy <=70) || (distEnemy1 > 41 && distEnemy1 <=70)||(distEnemy2 > 41 && distEnemy2 <=70)||(distEnemy3 > 41 && distEnemy3 <=70)) {
				agent.speed=2f;
				agent.SetDestination (gaurd.position);
				
				animation.Play ("walk");
			}
			
		} else if (!enemy && !enemy1 && !enemy2 && !enemy3) {
			// Plays "Take 001" and stops the agent on every frame once all enemies are gone;
			// deadWolf then stays true until a button reloads.
			animation.Play("Take 001");
			agent.Stop (true);
			deadWolf=true;
			
		}
	}
	
	
	void OnGUI(){

		// Cleared on every GUI call, so the damage object stays active only from the band in
		// Update until the next OnGUI.
		damage.SetActive(false);
		if (dead == true) {
			
			GUI.skin=skin;
			GUI.Box(new Rect(Screen.width/4.5f,Screen.height/3.5f,Screen.width/1.8f,Screen.height/1.8f),level);
			if (GUI.Button (new Rect (Screen.width/3.5f, Screen.height/1.8f, Screen.width/6.5f, Screen.height/5.5f), replay)) {
				dead=false;
				Application.LoadLevel (Application.loadedLevel);
			}
			
			
			
			if (GUI.Button (new Rect (Screen.width/1.85f,Screen.height/1.8f, Screen.width/6.5f, Screen.height/5.5f), menu)) {
				dead=false;
				Application.LoadLevel (0);
			}
		}
		
		if (deadWolf == true) {
			
			GUI.skin=skin;
			GUI.Box(new Rect(Screen.width/4.5f,Screen.height/3.5f,Screen.width/1.8f,Screen.height/1.8f),level_c);
			AudioListener.pause=true;
			if (GUI.Button (new Rect (Screen.width/3.5f, Screen.height/1.8f, Screen.width/6.5f, Screen.height/5.5f), replay)) {
				Application.LoadLevel(Application.loadedLevel);
				AudioListener.pause=false;
				deadWolf=false;
			}
			
			if (GUI.Button (new Rect (Screen.width/1.85f,Screen.height/1.8f, Screen.width/6.5f, Screen.height/5.5f), next)) {
				Application.LoadLevel(Application.loadedLevel+1);
				AudioListener.pause=false;
				deadWolf=false;
			}
			
			
			
		}}}
