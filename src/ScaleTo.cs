using UnityEngine;

/// <summary>
/// Idle "pick me" pulse of a tool: while enabled it pulses between the scale the tool had when it
/// woke and 1.1 times that, and it stops when a caller disables it on pick-up.
/// </summary>
public class ScaleTo : MonoBehaviour {

	/// <summary>
	/// The tool's resting scale, taken when it wakes.
	/// </summary>
	Vector3 restScale;

	void Awake () {
		restScale = transform.localScale;
	}

	void OnEnable () {
		// Starts from the resting scale each time, so a pulse stopped half way does not make the tool grow.
		transform.localScale = restScale;
		iTween.ScaleBy(gameObject,iTween.Hash("x",1.1f,"y",1.1f,"time",0.5f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong));
	}

	void OnDisable () {
		iTween.Stop(gameObject,"ScaleBy");
	}
}
