// Stand-in for NGUI's UITweener: runs from 0 to 1 over `duration` after `delay` with its easing,
// then disables itself and sends `callWhenFinished` to `eventReceiver`.
using System;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public enum Method
	{
		Linear,
		EaseIn,
		EaseOut,
		EaseInOut,
	}

	public Method method = Method.Linear;
	public bool ignoreTimeScale = true;
	public float delay = 0f;
	public float duration = 1f;
	public GameObject eventReceiver;
	public string callWhenFinished;

	float mElapsed;

	/// <summary>
	/// A tween plays from the start each time it is enabled.
	/// </summary>
	protected void OnEnable()
	{
		mElapsed = 0f;
	}

	protected void Update()
	{
		mElapsed += ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
		if (mElapsed < delay) {
			return;
		}

		float factor = (duration > 0f) ? (mElapsed - delay) / duration : 1f;
		if (factor >= 1f) {
			OnUpdate(1f);
			enabled = false;
			if (eventReceiver != null && !string.IsNullOrEmpty(callWhenFinished)) {
				eventReceiver.SendMessage(callWhenFinished, this, SendMessageOptions.DontRequireReceiver);
			}
			return;
		}
		OnUpdate(Ease(factor));
	}

	float Ease(float t)
	{
		switch (method) {
		case Method.EaseIn:
			return 1f - (float)Math.Cos(t * Math.PI * 0.5);
		case Method.EaseOut:
			return (float)Math.Sin(t * Math.PI * 0.5);
		case Method.EaseInOut:
			return (1f - (float)Math.Cos(t * Math.PI)) * 0.5f;
		default:
			return t;
		}
	}

	/// <summary>
	/// Applies the eased factor, 0 at `from` and 1 at `to`.
	/// </summary>
	protected abstract void OnUpdate(float factor);
}
