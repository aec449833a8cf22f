using UnityEngine;

public class camera_view : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // The default constructor picks the device's default camera; the feed is drawn as this
        // object's main texture.
        WebCamTexture webcamTexture = new WebCamTexture();
        Renderer renderer = GetComponent<Renderer>();
        renderer.material.mainTexture = webcamTexture;
        webcamTexture.Play();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
