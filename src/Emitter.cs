/*
 * Spawns the wave prefabs one at a time as children of this object, at its position. For each wave
 * it waits until every child of the spawned wave is gone, destroys the empty wave, then moves to
 * the next index and wraps to zero after the last.
 */
using UnityEngine;
using System.Collections;

public class Emitter : MonoBehaviour {
    //プレハブ配列を定義
    public GameObject[] waves;
    //現在の配列の番号
    public int currentWave;
    
    
	void start() {
	}

    //1フレーム目のゲーム更新直前に呼ばれる処理
    IEnumerator Start() {
        // With no prefabs there is nothing to index, so the coroutine ends at once.
        if (waves.Length == 0)
        {
            yield break;
        }
        while (true)
        {
            //プレハブを生成
            GameObject wave = Instantiate(waves[currentWave],
                transform.position, Quaternion.identity) as GameObject;
            //親を自分自身に
            wave.transform.parent = transform;
            //子供が居なくなるまで待機
            while (wave.transform.childCount != 0)
            {
                //yield return、コルーチン処理でひとつ時間を送る
                yield return new WaitForEndOfFrame();
            }
            //生成したプレハブを破棄
            Destroy(wave);
            //次のプレハブを選択し、最後まで行ったら最初に戻る
            if (waves.Length <= ++currentWave)
            {
                currentWave = 0;
            }
        }
    }
}
