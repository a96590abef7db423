// Stand-in for the NGUI-style tween plug-in (UITweener, TweenPosition, TweenRotation): a factor from 0 to 1
// over `duration` of unscaled time, forward or reverse; the tween disables itself at the end.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public float duration = 1;
	public float factor;
	int direction = 1;

	void Update()
	{
		factor = Mathf.Clamp01(factor + direction * Time.unscaledDeltaTime / duration);
		Sample(factor);
		if ((direction > 0 && factor >= 1) || (direction < 0 && factor <= 0)) enabled = false;
	}

	public void PlayForward() { Play(1); }
	public void PlayReverse() { Play(-1); }
	void Play(int way)
	{
		direction = way;
		enabled = true;
	}
	public void ResetToBeginning()
	{
		factor = direction > 0 ? 0 : 1;
		Sample(factor);
	}
	protected abstract void Sample(float f);
}

public class TweenPosition : UITweener
{
	public Vector3 from, to;
	protected override void Sample(float f) { transform.localPosition = Vector3.LerpUnclamped(from, to, f); }
}

public class TweenRotation : UITweener
{
	public Vector3 from, to;
	protected override void Sample(float f) { transform.localRotation = Quaternion.Euler(Vector3.LerpUnclamped(from, to, f)); }
}
