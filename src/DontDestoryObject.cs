using UnityEngine;

public class DontDestoryObject : MonoBehaviour {

	private static DontDestoryObject _instance;

	void Awake ()
	{
		//If I am the first instance, make me the Singleton
		if (_instance == null) {
			_instance = this;
			DontDestroyOnLoad (this);
		} else {
			//If a Singleton already exists and you find
			//another reference in scene, destroy it!
			if (this != _instance)
				Destroy (this.gameObject);
		}
	}
}
