/*
 * Pairs a sound name with an AudioSource, which is null unless one is passed.
 */
using UnityEngine;

public class SpecialSounds {										
	public string name;
	public AudioSource audioSource;
	
	public SpecialSounds(string _name, AudioSource _audioSource=null){								//not null for ITEMS
		name = _name;
		audioSource = _audioSource;
	}
}
