/*
 * Stores the last controller to wake in a static for Script(), and starts the LevelManager on the
 * same object.
 */
using UnityEngine;
using UnityEngine.Audio;

public class GameControllerScript : MonoBehaviour
{
	static GameControllerScript script;

	public AudioMixer masterAudioMixer;

	public static GameControllerScript Script()
	{
		return script;
	}

	void Awake()
	{
		script = this;
		GetComponent<LevelManager>().InitFromGameController(gameObject);
	}
}
