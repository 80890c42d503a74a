// Stand-in for the Playback image-sequence asset: Play runs the frames at FPS, Pause holds, Stop rewinds;
// at the end it wraps when loop is set, else stops on the last frame. GetTexture gives the current frame.
using UnityEngine;

public class Playback : MonoBehaviour
{
	public Texture2D[] frames = new Texture2D[0];
	public float FPS = 30;
	public bool loop;
	public bool IsPlaying { get; private set; }
	public bool IsPaused { get; private set; }
	float frame;

	public void Play()
	{
		if (!IsPlaying) frame = 0;
		IsPlaying = true;
		IsPaused = false;
	}

	public void Pause(bool pause) { IsPaused = pause; }

	public void Stop()
	{
		IsPlaying = false;
		IsPaused = false;
		frame = 0;
	}

	public Texture2D GetTexture() { return frames.Length == 0 ? null : frames[(int)frame]; }

	void Update()
	{
		if (!IsPlaying || IsPaused || frames.Length == 0) return;
		frame += FPS * Time.deltaTime;
		if (frame < frames.Length) return;
		if (loop) frame %= frames.Length;
		else
		{
			frame = frames.Length - 1;
			IsPlaying = false;
		}
	}
}
