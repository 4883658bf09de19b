/*
 * Chases one target with a navmesh agent, choosing a bite, run, walk or howl animation by
 * distance, and plays a howl once the target is gone. Losing the target sets dead, and OnGUI then
 * shows an interstitial ad and a panel whose replay and menu buttons load a scene and restore time
 * scale and audio.
 */
using UnityEngine;

public class NevMesh : MonoBehaviour {
	
	public Texture replay;
	public Texture menu;
	
	public Transform target;
	
	bool dead;
	
	public Texture level;
	public Texture btnTexture7;
	private NavMeshAgent agent;
	
	public GUISkin skin;
		public GUIStyle style;
		public Texture btn7;
		public AudioClip howl;
		public AudioClip bite;
		public AudioClip Die;
		public AudioClip Alert;
	
	void Start () {
		
		dead = false;
		agent = GetComponent<NavMeshAgent> ();
	}
	
	// Update is called once per frame
	void Update () {
		
		if (target) {
			float dis = Vector3.Distance (target.position, transform.position);
			
			
			if (dis > 1 && dis <= 2) {
				
				agent.SetDestination (target.position);
				// Runs on every frame in this band, so a new bite sound starts each frame the
				// target stays 1 to 2 units away.
				animation.Play ("standBite");
				audio.PlayOneShot(bite);
				
			
				
			} 
			
			
			
			else if (dis > 3 && dis <= 5) {
				agent.SetDestination (target.position);
				animation.Play ("runBite");
				audio.PlayOneShot(bite);
			
				
				
			}
			
			
			
			else if (dis > 5 && dis <= 39) {
				// Example: a target 20 units away makes the agent run toward it at 7.
				agent.speed = 7.0f;			
				agent.SetDestination (target.position);
				animation.Play ("run");
				
			}
			
			
			
			else if (dis >= 40 && dis <= 80) {
				agent.speed = 2.0f;
				agent.SetDestination (target.position);
				animation.Play ("walk");
			}
			
			
			
			
			else if (dis > 80 )
			{
				animation.CrossFade("howl");
			}
		} else if (!target) {
			
			agent.Stop(true);
			animation.Play("walk");
			// The dead check lets the howl play once; without it a new howl would start every
			// frame.
			if (!dead)
				audio.PlayOneShot(howl);
			dead = true;
		}
	}
	void OnGUI()
	{
		
			if (dead) {
				
			

Chartboost.CBBinding.init("YOUR_CHARTBOOST_APP_ID",  "YOUR_CHARTBOOST_APP_SIGNATURE");
			Chartboost.CBBinding.showInterstitial("Default");


				GUI.skin = skin;
				GUI.Box (new Rect (Screen.width / 4.5f, Screen.height / 3.5f, Screen.width / 1.8f, Screen.height / 1.8f),level);
			// Audio stays paused while the panel shows; both buttons unpause it.
			AudioListener.pause = true;


				if (GUI.Button (new Rect (Screen.width / 3.5f, Screen.height / 1.8f, Screen.width / 6.5f, Screen.height / 5.5f), replay)) {

					Application.LoadLevel (Application.loadedLevel);
					dead = false;
				Time.timeScale= 1.0f;
				AudioListener.pause = false;
				}

				
				
				if (GUI.Button (new Rect (Screen.width / 1.85f, Screen.height / 1.8f, Screen.width / 6.5f, Screen.height / 5.5f), menu)) {
					Application.LoadLevel (0);
					dead = false;
				Time.timeScale = 1.0f;
				AudioListener.pause = false;
				}
				
			}
			
		
		
		
	}
}
