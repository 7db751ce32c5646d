/*
 * Plays the first AudioSource's clip once when the scene starts, and returns to the title scene
 * when space is pressed while the gameover scene is loaded.
 */
using UnityEngine;

public class gameover : MonoBehaviour {

    public AudioSource sound01;

    // Use this for initialization
    void Start () {
        //ゲームオーバーサウンド
        AudioSource[] sound = GetComponents<AudioSource>();
        sound01 = sound[0];

        sound01.PlayOneShot(sound01.clip);
    }

    // スペースキー
    void Update ()
    {
        if (Application.loadedLevelName == "gameover"
            && Input.GetKeyDown("space"))
        {
            Application.LoadLevel("title");
        }

    }
}
