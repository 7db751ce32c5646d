using UnityEngine;

public class move1 : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	   //横に移動
        GetComponent<Rigidbody2D>().AddForce(new Vector2(-1000, 0));
	}
	
	// Update is called once per frame
	void Update () {
	}

    //カメラから消えたら消える。
    void OnBecameInvisible()
    {
        Destroy(gameObject);
    }
}
