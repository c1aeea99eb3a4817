/*
 * Replaces a random subset of placed enemies with newly spawned ones. Start shuffles the indices
 * of randomMateTnsArr_, then takes the first changeMateNum_ of them. For each it spawns one of
 * three prefabs at the old enemy's parent and position, copies the old enemy's movement settings
 * and destroys the old one.
 */
using UnityEngine;

public class WaveMateRandom : MonoBehaviour { 
	
	[ SerializeField ] private Transform[]	randomMateTnsArr_;
	//ランダム化する数を設定する
	[ SerializeField ] private int			changeMateNum_; 
	
	
	// Use this for initialization
	void Start ()
	{
		//とりあえず、全てランダム、壊す順番をランダムで決める
		int numArrLength		 	  = randomMateTnsArr_.Length;
		int[] numArrTmp					  = new int[numArrLength];
		for(int i = 0; i < numArrLength; i++)
		{
			numArrTmp[i]				  = i; 
		}
		
		int num						  = 0; 
		//ランダムネスを高めるのと、破壊順(zOrder関連)をランダム指定する
		for(int i = 0; i < numArrLength; i++)
		{
			num							  = numArrTmp[i]; 
			// Swaps slot i with any slot, since the integer Range excludes numArrLength.
			int index					  = Random.Range(0, numArrLength); 
			numArrTmp[i]				  = numArrTmp[index];
			numArrTmp[index]			  = num; 
		}
		
		for(int i = 0; i < changeMateNum_; i++)
		{
			// Int Random.Range excludes 300, so this picks from 0 to 299: each prefab takes a third.
			int num1						  = Random.Range(0, 300); 
			GameObject changeMateGO			  = null; 
			//1/3でランダム（どこに付けても大丈夫）
			if(num1 > 200)
				changeMateGO				  = Instantiate(PrefabHolder.GetFugitiveGO0()) as GameObject; 
			else if(num1 > 100)
				changeMateGO				  = Instantiate(PrefabHolder.GetFugitiveGO1()) as GameObject; 
			else
				changeMateGO				  = Instantiate(PrefabHolder.GetFugitiveGO2()) as GameObject; 
			
			// The new enemy takes the old one's parent and local position, so it appears in the
			// same spot.
			changeMateGO.transform.parent	  = randomMateTnsArr_[numArrTmp[i]].parent; 
			changeMateGO.transform.localPosition = randomMateTnsArr_[numArrTmp[i]].transform.localPosition; 
			//生成と伴に破壊対象となる敵の移動速度を更新
			EnemyNormal enemyNormalDestroyTarget = randomMateTnsArr_[numArrTmp[i]].GetComponent<EnemyNormal>();
			EnemyNormal enemyNormal			  = changeMateGO.GetComponent<EnemyNormal>();
			enemyNormal.speedX				  = enemyNormalDestroyTarget.speedX;
			enemyNormal.speedY				  = enemyNormalDestroyTarget.speedY;
			enemyNormal.readyTime			  = enemyNormalDestroyTarget.readyTime;
			enemyNormal.isReverse			  = enemyNormalDestroyTarget.isReverse;
			enemyNormal.reversePosL			  = enemyNormalDestroyTarget.reversePosL;
			enemyNormal.reversePosR			  = enemyNormalDestroyTarget.reversePosR;
			enemyNormal.isStopAndGo			  = enemyNormalDestroyTarget.isStopAndGo;
			enemyNormal.stopPosYandSpdY		  = enemyNormalDestroyTarget.stopPosYandSpdY;
			enemyNormal.isWait				  = enemyNormalDestroyTarget.isWait;
			enemyNormal.isWallHit			  = enemyNormalDestroyTarget.isWallHit;
			enemyNormal.waitDeltaTime		  = enemyNormalDestroyTarget.waitDeltaTime;
			enemyNormal.stopCnt				  = enemyNormalDestroyTarget.stopCnt;
			
			enemyNormal.GetComponent<Collider>().isTrigger = false;				//ゾンビ化の瞬間までノートリガー
			
			enemyNormal.ReInit();
			
			//前のゾンビを破壊
			Destroy(randomMateTnsArr_[numArrTmp[i]].gameObject); 
		}
	}
	
}
