/*
 * Pushes this object left once at start, with a force chosen from the superscore of the score
 * component on the object named scorem, so objects spawned later in a run move faster. It destroys
 * itself when it leaves the camera view or hits anything.
 */
using UnityEngine;

public class move2 : MonoBehaviour {

    //移動スピード
    public int movespeed;

    //scoreの現在地変数
    public GameObject scorem;

    //scorem呼び出し
    public score speed;

    // Use this for initialization
    void Start () {

        if (scorem == null)
        {
            // Falls back to a scene search by name when nothing was assigned in the inspector.
            scorem = GameObject.Find("scorem");
        }
        //scoreメソッド、変数をspeedに格納。
        speed = scorem.GetComponent<score>();

        //距離が1500以上ならスピード変更
        if (speed.superscore >= 1500)
        {
            movespeed = -1000;
            //横に移動
            GetComponent<Rigidbody2D>().AddForce(new Vector2(movespeed, 0));
        }
        else if (speed.superscore >= 400)
        {
            movespeed = -800;
            //横に移動
            GetComponent<Rigidbody2D>().AddForce(new Vector2(movespeed, 0));
        }
        else if (speed.superscore >= 250)
        {
            movespeed = -750;
            //横に移動
            GetComponent<Rigidbody2D>().AddForce(new Vector2(movespeed, 0));
        }
        else if (speed.superscore >= 150)
        {
            movespeed = -700;
            //横に移動
            GetComponent<Rigidbody2D>().AddForce(new Vector2(movespeed, 0));
        }
        else if (speed.superscore >= 100)
        {
            movespeed = -600;
            //横に移動
            GetComponent<Rigidbody2D>().AddForce(new Vector2(movespeed, 0));
        }
        else
        {
            //移動スピード
            movespeed = -500;

            //横に移動
            GetComponent<Rigidbody2D>().AddForce(new Vector2(movespeed, 0));
        }
    }

	// Update is called once per frame
	void Update () {
    }

    //カメラから消えたら消える。
    void OnBecameInvisible()
    {
        Destroy(gameObject);
    }

    void OnCollisionEnter2D(Collision2D collision)
    {
        Destroy(gameObject);
    }
}
