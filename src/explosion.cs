using UnityEngine;

public class explosion : MonoBehaviour {

	// Use this for initialization
	
	//время эффекта взрывчета
	void Start () {
        // The effect removes itself after 0.7 seconds.
        Invoke("Destroystart", 0.7f);
	}
	
	void Destroystart()
	{
		//уничтожение объекта
        Destroy(this.gameObject);
	}
}
