using UnityEngine;

public class BaloonParticle : MonoBehaviour {

void Start () {
// Floats straight up to a fixed world y of 16.8 over 1.5 seconds.
iTween.MoveTo(gameObject,iTween.Hash("y",16.8f,"time",1.5f,"easetype",iTween.EaseType.linear));
}

// Update is called once per frame
void Update () {

}
}
