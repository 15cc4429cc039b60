using UnityEngine;

/// <summary>
/// Plays the music and sound effects by name, loading each clip through Resources. It lives across
/// scene loads, since every scene calls it.
/// </summary>
public class AudioMng : MonoBehaviour {
	public static AudioMng instance;

	public AudioSource BGMsource;
	public AudioSource SEsource;

	void Awake() {
		instance = this;
		DontDestroyOnLoad(gameObject);
		BGMsource = gameObject.AddComponent<AudioSource>();
		BGMsource.loop = true;
		SEsource = gameObject.AddComponent<AudioSource>();
	}

	// 一つのBGMをループ再生、次のBGMで差し替え
	public void playBGM(string clipName) {
		BGMsource.Stop();
		BGMsource.clip = (AudioClip)Resources.Load(clipName, typeof(AudioClip));
		BGMsource.Play();
	}

	// 効果音
	public void playSE(string clipName) {
		SEsource.PlayOneShot((AudioClip)Resources.Load(clipName, typeof(AudioClip)));
	}
}
