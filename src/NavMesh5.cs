/*
 * Uses the same five-enemy distance bands as NavMesh4 to steer an agent toward gaurd and choose
 * death, hit, run or walk animations, but draws no GUI; it only sets the static dead flag and the
 * per-instance deadWolf flag.
 */
using UnityEngine;

public class NavMesh5 : MonoBehaviour {
	
	public Transform enemy;
	public Transform enemy1;
	public Transform enemy2;
	public Transform enemy3;
	public Transform enemy4;
	public Transform gaurd;
	
	public GameObject damage;
	
	bool deadWolf ; 
	public GUISkin skin;
	public GUIStyle style;
	public Texture btn7;
	
	private NavMeshAgent agent;
	
	
	/// <summary>
	/// Static, so every instance shares it and it keeps its value across scene loads until Start
	/// clears it.
	/// </summary>
	static bool dead = false;
	void Start () {
		
		dead = false;
		deadWolf = false;
		
		agent = GetComponent<NavMeshAgent> ();
	}
	
	// Update is called once per frame
	void Update () {
		// Cleared each frame; only the death and hit bands, an enemy between 1 and 5 units away,
		// turn it back on.
		damage.SetActive(false);
		
		if (enemy || enemy1 || enemy2 || enemy3 || enemy4) 
		{
			// A shot enemy counts as 0, which no band matches.
			float dis = enemy ? Vector3.Distance (enemy.position, transform.position) : 0;
			float dis1 = enemy1 ? Vector3.Distance (enemy1.position, transform.position) : 0; 
			float dis2 = enemy2 ? Vector3.Distance (enemy2.position, transform.position) : 0;
			float dis3 = enemy3 ? Vector3.Distance (enemy3.position, transform.position) : 0;
			float dis4 = enemy4 ? Vector3.Distance (enemy4.position, transform.position) : 0;
			
			if ((dis > 1 && dis <= 3)||(dis1 > 1 && dis1 <= 3)||(dis2 > 1 && dis2 <= 3)||(dis3 > 1 && dis3 <= 3)||(dis4>1 && dis4 <= 3)) 
			{
				agent.SetDestination (gaurd.position);
				animation.Play ("death");
				damage.SetActive(true);
				
				
				if(animation["death"].enabled)
				{
			
					agent.Stop (true);
					print ("dead true");
					dead = true;
				}
			}
			
			else if ((dis > 3 && dis <= 5)||(dis1 > 3 && dis1 <= 5)||(dis2 > 3 && dis2 <= 5)||(dis3 > 3 && dis3 <= 5)||(dis4 >3 && dis4 <= 5)) 
			{
				// Example: an enemy at 4 units, with none between 1 and 3, lands here and halts
				// the agent while the hit clip plays.
				agent.SetDestination (gaurd.position);
				animation.Play ("getHit");
				damage.SetActive(true);
				agent.Stop(true);
				
			}
			
			
			else if ((dis > 6 && dis <= 40) || (dis1 > 6 && dis1 <= 40) || (dis2 > 6 && dis2 <= 40) || (dis3 > 6 && dis3 <= 40)||(dis4 >6 && dis4 <= 40)) 
			{
				agent.speed = 4.5f;
				agent.SetDestination (gaurd.position);
				animation.Play ("run");
			}
			
			else if ((dis >  41 && dis <= 70) || (dis1 >  41 && dis1 <= 70) || (dis2 >  41 && dis2 <= 70) || (dis3 >  41 && dis3 <= 70) || (dis4 > 41 && dis4 <= 70) )
			{
				// Between 41 and 70 units the agent walks at 2.0, under half the 4.5 run speed.
				agent.speed = 2.0f;
				agent.SetDestination (gaurd.position);
				animation.Play ("walk");
			}
		} else if(!enemy && !enemy1 && !enemy2 && !enemy3 && !enemy4)
			{
				animation.Play("Take 001");
				agent.Stop(true);
				deadWolf = true;
			}
		
			
		
	}
	}
