/*
 * Plays the attached AudioSource whenever this object collides with anything not tagged Ground.
 */
using UnityEngine;

public class HitSound : MonoBehaviour
{
    public AudioSource soundHit;

    void Start()
    {
        soundHit = GetComponent<AudioSource>();
    }
    void OnCollisionEnter(Collision col)
    {
        if(col.gameObject.tag != "Ground")
        soundHit.Play();
    }
}
