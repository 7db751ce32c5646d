/*
 * Controls the player. Each frame a one-unit downward linecast against the Ground layer sets
 * grounded, and space applies an upward jump force only while grounded. The carot field works as a
 * life count: hitting an object tagged carot adds one life and one to allcarot, pepper resets
 * lives to one, and enemy takes one away. When lives reach zero the player is deactivated and the
 * gameover scene is loaded. The object survives scene loads, and score reads its allcarot on the
 * gameover scene.
 */
using UnityEngine;

public class player : MonoBehaviour {

    //音周り
    public AudioSource sound01;
    public AudioSource sound02;
    public AudioSource sound03;

    //地面についているか判定
    public bool grounded;

    //地面レイヤーのマスク
    public LayerMask groundlayer;

    //残機
    public int carot;

    //取得の人参の数
    public int allcarot;

    //キャラクターの画像
    public Sprite[] image;

	// Use this for initialization
	void Start () {
        allcarot = 0;
        carot = 1;

        //プレイヤーを消さず、次のシーンへ。
        DontDestroyOnLoad(this);

        //行動のサウンド
        AudioSource[] sound = GetComponents<AudioSource>();
        // Expects at least three AudioSources on this object, in this order: jump, hit and pickup
        // sounds.
        sound01 = sound[0];
        sound02 = sound[1];
        sound03 = sound[2];

        //マスクの設定
        groundlayer = LayerMask.GetMask("Ground");

    }
	
	// Update is called once per frame
	void Update () {
        //2dでの線判定
        grounded = Physics2D.Linecast(transform.position, transform.position-new Vector3(0,1,0),groundlayer);

        //スペースが押されて、設置判定が出たらジャンプ
        if (Input.GetKeyDown("space") && grounded)
        {
            //プレイヤーの上にジャンプ力を加える
            GetComponent<Rigidbody2D>().AddForce(new Vector2(0, 1500));
            //サウンド再生
            sound01.PlayOneShot(sound01.clip);
        }
        if (carot == 0)
        {
            gameObject.SetActive(false);
            Application.LoadLevel("gameover");
        }

    }


    void OnCollisionEnter2D(Collision2D collision)
    {
        Debug.Log("hello");

        if (carot == 0)
        {
            gameObject.SetActive(false);
            Application.LoadLevel("gameover");
        }

        //当たったら消えるためのIf文
        if (collision.gameObject.tag == "carot")
        {
            //音再生
            sound03.PlayOneShot(sound03.clip);
            //プレイヤー、取得した人参加残機に
            carot = carot + 1;
            //取得した人参の数を数えていく
            allcarot = allcarot + 1;
        }

        if (collision.gameObject.tag == "pepper")
        {
            //音再生
            sound02.PlayOneShot(sound02.clip);
            //プレイヤーリセット
            carot = 1;

        }

        if (collision.gameObject.tag == "enemy")
        {
            //音再生
            sound02.PlayOneShot(sound02.clip);
            //残機を減らす
            carot = carot - 1;

        }

    }
}
