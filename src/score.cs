/*
 * Tracks distance while scene1 is loaded and survives scene loads to carry it to the gameover
 * scene. Each frame it looks up the player, adds distance at a rate that rises in steps with the
 * distance so far, and shows the floored meters. Superscore holds that floored value for move2's
 * speed tiers. On gameover it shows distance, carrots and lastscore, and A opens a tweet with the
 * score; on title it destroys itself.
 */
using UnityEngine;

public class score : MonoBehaviour {

    //float型の変数
    public float scorem;
    //int型の変数
    public int superscore;
    //player呼び出し
    public player scorecarot;
    //プレイヤーのカレント
    public GameObject Player;
    //最終スコア
    public static float lastscore;

    // Use this for initialization
    void Start () {
        DontDestroyOnLoad(this);
        scorem = 0;
        superscore = 0;

    }
	
	// Update is called once per frame
	void Update () {
        if (Player == null)
        {
            Player = GameObject.Find("Player");
        }
        //playerのメソッド、変数をscorecarotに格納。
        scorecarot = Player.GetComponent<player>();

        //もし現在のシーンがscene1だったら距離を足していく
        if (Application.loadedLevelName == "scene1")
        {
            // At 250 m the rate is 5 per second, so a 0.02 s frame adds 0.1 m.
            if (scorem >= 400)
            {
                scorem += 7 * Time.deltaTime;
            }else if (scorem >= 200)
            {
                scorem += 5 * Time.deltaTime;
            }
            else if (scorem >= 100)
            {
                scorem += 4 * Time.deltaTime;
            }
            else
            {
                scorem += 3 * Time.deltaTime;
            }

            //小数以下切り捨て
            superscore = Mathf.FloorToInt(scorem);

            //数値表示
            GetComponent<GUIText>().text = Mathf.FloorToInt(scorem) + "m\n";
        }

        //もしシーン変移した時に今の距離を保存
        if (Application.loadedLevelName == "gameover")
        {
            
            // Each carrot adds 20 points: 123.9 m and 4 carrots give 123 + 80 = 203.
            lastscore = Mathf.FloorToInt(scorem)+scorecarot.allcarot*20;

            //距離と総額保存
            GetComponent<GUIText>().text = "\t\t\t\t進んだ距離" + Mathf.FloorToInt(scorem) + "m" + "\n" +
               "\t\t\t\t取った人参の数" +scorecarot.allcarot+"本"+"\n"+"\t\t\t\t最終スコア"+
                lastscore+"点";

            if (Input.GetKeyDown("a"))
            {
                Application.OpenURL("http://twitter.com/intent/tweet?text="
                    + WWW.EscapeURL("今遊んでるUnityゲームはこれ！\n"
                    + "私のスコアは" 
                    + lastscore
                    +"点！" + "#gamememo" + "\n" + "製作者@maker_example"
                    + "\n"+"https://games.example/usagi.html"));
            }
        }

        //もしタイトルだったら消す
        if (Application.loadedLevelName == "title")
        {
            Destroy(gameObject);
        }
	}
}
