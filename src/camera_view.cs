using UnityEngine;

public class camera_view : MonoBehaviour {

	WebCamTexture webcamTexture;

	// Use this for initialization
	void Start () {
        // The default constructor picks the device's default camera; the feed is drawn as this
        // object's main texture.
        webcamTexture = new WebCamTexture();
        Renderer renderer = GetComponent<Renderer>();
        renderer.material.mainTexture = webcamTexture;
        webcamTexture.Play();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	// Releases the device camera when the object goes or the scene changes.
	void OnDestroy () {
		webcamTexture.Stop();
	}
}
