using UnityEngine;

public class title : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        //もしシーン名がタイトルだったら、スペースが押せるように
        if (Application.loadedLevelName == "title"
            && Input.GetKeyDown("space"))
        {
            // The scene-name check keeps this from firing in other scenes.
            Application.LoadLevel("scene1");
        }
	
	}
}
