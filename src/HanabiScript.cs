/*
 * Plays the attached AudioSource's own clip once per second, starting one second after Start, for
 * as long as the object lives.
 */
using UnityEngine;
using System.Collections;

public class HanabiScript : MonoBehaviour {

    private AudioSource hanabiSound;

    void Start()
    {
        hanabiSound = GetComponent<AudioSource>();
        StartCoroutine(hanabi());
    }
    IEnumerator hanabi()
    {
        while (true)
        {
            yield return new WaitForSeconds(1);
            hanabiSound.PlayOneShot(hanabiSound.clip);
        }
    }
}
