/*
 * Each frame, feeds the attached Animator a new random integer and the configured character
 * number.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class LiveIconAnimScript : MonoBehaviour
{
    Animator _animator;
    public int characterId = 1;
    void Start ()
    {
        _animator = GetComponent<Animator> ();
    }
    void Update ()
    {
        // Integer Range excludes 20, so each frame's value is 0 to 19.
        _animator.SetInteger ("Random", UnityEngine.Random.Range (0, 20));
        _animator.SetInteger ("Character", characterId);
    }
}
