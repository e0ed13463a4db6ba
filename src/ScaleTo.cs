using UnityEngine;

/// <summary>
/// Idle "pick me" pulse of a tool: it pulses from the tool's current scale while enabled, and stops
/// when a caller disables it on pick-up.
/// </summary>
public class ScaleTo : MonoBehaviour {

	void OnEnable () {
		// Relative to the scale the tool has now, so tools resting at different sizes all pulse.
		iTween.ScaleBy(gameObject,iTween.Hash("x",1.1f,"y",1.1f,"time",0.5f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong));
	}

	void OnDisable () {
		iTween.Stop(gameObject,"ScaleBy");
	}
}
