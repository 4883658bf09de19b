/*
 * Drives this object's NavMeshAgent and animation from its distance to one enemy transform, and
 * shows end-of-level panels. Each Update picks one distance band: the two nearest bands play death
 * or getHit and stop the agent, and the farther two send it toward gaurd at run or walk speed.
 * Death sets the static dead flag, while a destroyed or unassigned enemy sets deadWolf. OnGUI
 * turns each flag into a panel with two buttons that load a level.
 */
using UnityEngine;
using UnityEngine.UI;

public class NavMesh : MonoBehaviour {

	public Texture level,level_c, replay,next,menu;
	public Transform enemy,gaurd;
	public Texture resume;
	/// <summary>
	/// Static, so every NavMesh instance shares it; each instance's Start resets it to false.
	/// </summary>
	static bool  dead =false;
	bool deadWolf;
	public Texture btnTexture7;
	public GUISkin skin;
	public GUIStyle style;
	public Texture btn7;
	public GameObject damage;


	private UnityEngine.NavMeshAgent agent;
	
	void Start () {
		dead = false;
		deadWolf = false;
		agent = GetComponent<UnityEngine.NavMeshAgent>();
	}
	void Update () {

		damage.SetActive(false);
		if (enemy) {
				
				float distEnemy = Vector3.Distance (enemy.position, this.transform.position);

				// Distances of 1 or less, in (2,3], in (5,6), in (40,41) or above 70 match no
				// band, so none of these branches runs that frame.
				if (distEnemy > 1 && distEnemy <=2) {
					
					agent.SetDestination (gaurd.position);
					animation.Play ("death");
					damage.SetActive(true);
					if (animation["death"].enabled == true)
					{
						agent.Stop (true);
						print("dead true");
						dead=true;
					}

				} else if (distEnemy > 3 && distEnemy <=5) {

					agent.SetDestination (gaurd.position);
					animation.Play ("getHit");
					agent.Stop (true);
					damage.SetActive(true);

				} else if (distEnemy >=6 && distEnemy <= 40) {

					agent.speed=4.5f;
					agent.SetDestination (gaurd.position);
					
					animation.Play ("run");

				} else if (distEnemy >= 41 && distEnemy <=70) {
					agent.speed=2f;
					agent.SetDestination (gaurd.position);
					
					animation.Play ("walk");
				}
			
		} else if (!enemy) {
			// Unity's check on the Transform is also false once the enemy object is destroyed, so
			// this runs every frame after that.
			animation.Play("Take 001");
			agent.Stop (true);
			deadWolf=true;

		}
	}


	void OnGUI(){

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
				// Loads the scene after the current one in build order.
				Application.LoadLevel(Application.loadedLevel+1);
				AudioListener.pause=false;
				deadWolf=false;
			}
		
		
		
		}}}
