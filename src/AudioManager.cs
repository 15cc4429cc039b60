/*
 * Holds the game's music and sound-effect AudioSources, each assigned on the component in the
 * scene. When the component wakes, it publishes itself in a static field so other scripts can
 * reach the sources without a scene lookup.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour
{
	/// <summary>
	/// Null until an AudioManager has run Awake. With more than one in the scene, the last one to
	/// wake replaces the others here.
	/// </summary>
	public static AudioManager instance;
	public AudioSource BgmClear; //Bgm
	public AudioSource BgmClearEnding;
	public AudioSource BgmPlay;
	public AudioSource BgmTitle;
	public AudioSource Button; //SE
	public AudioSource Button2;
	public AudioSource Clear;
	public AudioSource CoolerBox;
	public AudioSource DoorClose;
	public AudioSource DoorOpen;
	public AudioSource ItemGet;
	public AudioSource LunchBox;
	public AudioSource Memo;
	public AudioSource SafeButton;
	public AudioSource SafeOpen;
	public AudioSource SafePanel;
	public AudioSource Start;
	public AudioSource Stg2Staff1;
	public AudioSource Stg2Staff2;
	public AudioSource Stg3Staff1;
	public AudioSource Stg5Water;
	public AudioSource Stg5Water2;
	public AudioSource Stg6Staff1;
	public AudioSource Stg6Staff2;
	public AudioSource Stg8Mog;
	public AudioSource Stg9MusicStart;
	public AudioSource Stg9Music;
	public AudioSource Stg9Seat;
	public AudioSource Stg9Screw;
	public AudioSource Stg10Hole;
	public AudioSource Stg10Rope1;
	public AudioSource Stg10Rope2;
	public AudioSource Stg10Smoke;
	public AudioSource Stg10Staff1;

	void Awake()
	{
		instance = this;
	}
}
