// Stand-in for the iTween plug-in's camera fade (not iTween): it keeps the screen's fade, 0 clear
// to 1 black, moving at an even pace over scaled time.
using UnityEngine;

public static class iTween
{
	static float fadeTarget;
	static float fadeStart;
	static double startTime;
	static float duration;

	/// <summary>The fade now: 0 clear, 1 black.</summary>
	public static float screenFade
	{
		get {
			if (duration <= 0f || Engine.time >= startTime + duration)
				return fadeTarget;
			return fadeStart + (fadeTarget - fadeStart) * (float)((Engine.time - startTime) / duration);
		}
	}

	public static void CameraFadeAdd()
	{
	}

	/// <summary>Jumps to the amount and clears from there.</summary>
	public static void CameraFadeFrom(float amount, float time)
	{
		Move(amount, 0f, time);
	}

	public static void CameraFadeTo(float amount, float time)
	{
		Move(screenFade, amount, time);
	}

	static void Move(float from, float to, float time)
	{
		fadeStart = from;
		fadeTarget = to;
		startTime = Engine.time;
		duration = time;
	}
}
