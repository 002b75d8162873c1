// Small working replacement for the three DOTween calls that src/ makes and SetDelay, written
// from those callers and not from the library's source. Each tween advances with the engine's
// frames, on a coroutine of one kept object, until its delay and duration are over.
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
	public static class TweenShortcuts
	{
		static TweenRunner runner;

		// Moves from where the transform is now to endValue, evenly over duration.
		public static Tween DOMove(this Transform target, Vector3 endValue, float duration)
		{
			Vector3 start = target.position;
			return Play(duration, t => target.position = start + (endValue - start) * t);
		}

		// Shakes about the start toward punch, vibrato half-swings that die away, and ends where it
		// began; elasticity scales the swings back past the start.
		public static void DOPunchPosition(this Transform target, Vector3 punch, float duration, int vibrato = 10, float elasticity = 1f)
		{
			Vector3 start = target.position;
			Play(duration, t =>
			{
				float swing = MathF.Sin(t * vibrato * MathF.PI);
				target.position = start + punch * ((swing < 0f ? swing * elasticity : swing) * (1f - t));
			});
		}

		public static void DOFade(this Image target, float endValue, float duration)
		{
			float start = target.color.a;
			Play(duration, t => target.color = new Color(target.color.r, target.color.g, target.color.b, start + (endValue - start) * t));
		}

		// Holds the tween back for delay seconds before it starts to move; it still moves from where
		// the target was when it was made.
		public static Tween SetDelay(this Tween tween, float delay)
		{
			tween.delay = delay;
			return tween;
		}

		static Tween Play(float duration, Action<float> apply)
		{
			if (runner == null)
			{
				GameObject host = new GameObject("[DOTween]");
				UnityEngine.Object.DontDestroyOnLoad(host);
				runner = host.AddComponent<TweenRunner>();
			}
			Tween tween = new Tween();
			runner.StartCoroutine(Run(tween, duration, apply));
			return tween;
		}

		// The delay is read after the first frame, once the caller has had its chance to set it.
		static IEnumerator Run(Tween tween, float duration, Action<float> apply)
		{
			for (float elapsed = 0f; elapsed < tween.delay + duration;)
			{
				yield return null;
				elapsed += Time.deltaTime;
				if (elapsed > tween.delay)
					apply(Mathf.Clamp((elapsed - tween.delay) / duration, 0f, 1f));
			}
		}
	}

	// What a DO call hands back, for SetDelay.
	public class Tween
	{
		public float delay;
	}

	public class TweenRunner : MonoBehaviour
	{
	}
}
