// Stand-in for the iTween plug-in: each tween is a component on its target that reaches the end
// over the given time, driven by the frame loop. Rotations by amount count in full turns.
using UnityEngine;

public class iTween : MonoBehaviour
{
	enum Kind { Move, Rotate, Scale, Punch }

	Kind kind;
	Vector3 from, to;
	float duration, elapsed;

	static void Add(GameObject target, Kind kind, Vector3 from, Vector3 to, float time)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.from = from;
		tween.to = to;
		tween.duration = time;
	}

	public static void MoveTo(GameObject target, Vector3 position, float time) { Add(target, Kind.Move, target.transform.position, position, time); }

	public static void MoveBy(GameObject target, Vector3 amount, float time) { Add(target, Kind.Move, target.transform.position, target.transform.position + amount, time); }

	public static void RotateTo(GameObject target, Vector3 rotation, float time) { Add(target, Kind.Rotate, target.transform.eulerAngles, rotation, time); }

	public static void RotateBy(GameObject target, Vector3 turns, float time) { Add(target, Kind.Rotate, target.transform.eulerAngles, target.transform.eulerAngles + turns * 360, time); }

	public static void ScaleTo(GameObject target, Vector3 scale, float time) { Add(target, Kind.Scale, target.transform.localScale, scale, time); }

	/// <summary>Grows by amount and comes back to where it began.</summary>
	public static void PunchScale(GameObject target, Vector3 amount, float time) { Add(target, Kind.Punch, target.transform.localScale, target.transform.localScale + amount, time); }

	void Update()
	{
		elapsed += Time.deltaTime;
		float t = duration > 0 ? Mathf.Clamp01(elapsed / duration) : 1;
		Vector3 value = Vector3.Lerp(from, to, kind == Kind.Punch ? Mathf.Sin(t * Mathf.PI) : t);
		if (kind == Kind.Move) transform.position = value;
		else if (kind == Kind.Rotate) transform.eulerAngles = value;
		else transform.localScale = value;
		if (t < 1) return;
		enabled = false;
		Destroy(this);
	}
}
