using UnityEngine;

public class carot : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

    void OnCollisionEnter2D(Collision2D collision)
    {
        Debug.Log("carot");
        // Only the player removes a carrot; hitting anything else leaves it in place.
        if (collision.gameObject.tag == "Player")
        {
            Destroy(gameObject);
        }
    }
}
