/*
 * Makes the object wander: it repeatedly picks a random ground point within 200 units of the
 * origin, then turns and runs toward it at Speed units per second.
 */
using UnityEngine;
 
public class Enemy : MonoBehaviour {
   
    public Transform Myself;
    public Vector3 targetPosition;
 
	public float Speed = 3;
	
	public AudioClip[] footstepSound;
 
	public int timethink = 0;
	
    // Use this for initialization
    void Start ()
    {
        Myself.animation.CrossFade("Run",0.3f);
    }
   
    // Update is called once per frame
    void Update ()
    {        
	    Myself.animation.CrossFade("Run",0.3f);
        if (timethink <= 0)
		{
            targetPosition = new Vector3(Random.Range(-200,200),0,Random.Range(-200,200));
            // int Random.Range excludes its top value, so the next pick comes after 100 to 499
            // frames.
            timethink = Random.Range(100,500);
        }
		else
		{
			timethink--;
		}
       // Keeping its own height stops LookAt from tilting the body.
       targetPosition.y = transform.position.y;
       transform.LookAt(targetPosition);
       transform.position = Vector3.MoveTowards(transform.position, targetPosition, Time.deltaTime * Speed);
    }
}
