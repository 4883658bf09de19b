/*
 * Plays a random impact clip and spawns a particle effect whenever the object collides, with pitch
 * following game speed.
 */
using UnityEngine;
 
[RequireComponent(typeof(AudioSource))]
public class ShellDrop : MonoBehaviour
{
 
    private AudioSource audiosource;
    public GameObject ParticleHit;
    public AudioClip[] Sounds;
 
    // Use this for initialization
    void Start ()
    {
        // The source is cached only when clips exist, so a null audiosource later means silence.
        if (GetComponent<AudioSource>() != null && Sounds != null && Sounds.Length > 0)
        {
            audiosource = GetComponent<AudioSource>();
        }
    }
 
    // Update is called once per frame
    void Update ()
    {
        if (audiosource != null && Sounds != null && Sounds.Length > 0)
        {
            // Pitch follows timeScale but is held at 0.5 or above: at timeScale 0.2 it plays at
            // 0.5.
            audiosource.pitch = Time.timeScale;
            if (audiosource.pitch < 0.5f)
            {
                audiosource.pitch = 0.5f;
            }
        }
    }
 
    void OnCollisionEnter(Collision collision)
    {
        if (audiosource != null && Sounds != null && Sounds.Length > 0)
        {
            audiosource.PlayOneShot(Sounds[Random.Range(0, Sounds.Length)]);
        }
        if (ParticleHit)
        {
            GameObject particles = (GameObject) Instantiate(ParticleHit, gameObject.transform.position, gameObject.transform.rotation);
            // The spawned effect removes itself after three seconds.
            Destroy(particles, 3);
        }
    }
}
