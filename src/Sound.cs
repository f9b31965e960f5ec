/*
 * Serializable settings for one named audio clip: base volume and pitch, their variance ranges,
 * looping and mixer group, plus a runtime AudioSource hidden from the Inspector.
 */
using System;
using UnityEngine;
using UnityEngine.Audio;

[System.Serializable]
public class Sound
{
    public string name;
    public AudioClip clip;

    [Range(0, 1f)]
    public float volume = 0.75f;
    [Range(0, 1f)]
    public float volumeVariance = 0.1f;

    [Range(0.1f, 3f)]
    public float pitch = 1f;
    [Range(0, 1f)]
    public float pitchVariance = 0.1f;

    public bool loop;

    public AudioMixerGroup mixerGroup;

    [HideInInspector]
    public AudioSource source;
}
