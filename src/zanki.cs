using UnityEngine;

public class zanki : MonoBehaviour {

    //player呼び出し
    public player zank;
    //playerの現在地を変数に入れるための物
    public GameObject Player;
	// Use this for initialization
	void Start () {
	  
	}
	
	// Update is called once per frame
	void Update () {
        if (Player == null)
        {
            // Looked up by name every time until it is found; the lives shown come from
            // player.carot.
            Player = GameObject.Find("Player");
        }
        //playerのメソッド、変数をzankに格納。
        zank = Player.GetComponent<player>();

        //残機表示
        GetComponent<GUIText>().text = "残機" + zank.carot.ToString();

    }
}
