/*
 * Holds prefab and atlas references set in the inspector and exposes them through static getters
 * that read the single instance. Other scripts can then instantiate characters, coins, effects,
 * dialogs and background pieces without holding their own references. Each getter returns its
 * field as is, so a field left unassigned returns null and fails where the caller instantiates it.
 */
using UnityEngine;

public class PrefabHolder : Singleton<PrefabHolder> {
	
	[SerializeField] private GameObject attentionSprite = null ;
	/// <summary>
	/// The three fugitive variants; OpeningSetPlayers chooses among them with weighted random draws
	/// for starting members.
	/// </summary>
	[SerializeField] private GameObject Fugitive_go0 = null ;
	[SerializeField] private GameObject Fugitive_go1 = null ;
	[SerializeField] private GameObject Fugitive_go2 = null ;
	/// <summary>
	/// The coin chain: DropCoin spawns the stay coin, and StayCoin.CaptureCoin spawns the get coin
	/// and the pickup effect.
	/// </summary>
	[SerializeField] private GameObject dropCoin_go = null ;
	[SerializeField] private GameObject stayCoin_go = null ;
	[SerializeField] private GameObject getCoin_go = null ;
	[SerializeField] private GameObject dialogGO = null ;
	[SerializeField] private GameObject resultBoard = null ;
	[SerializeField] private GameObject gameOverGO = null ;
	[SerializeField] private GameObject effectMagnetPlayer = null ;
	[SerializeField] private GameObject effectEnemyDeadBlue = null ;
	[SerializeField] private GameObject effectEnemyDeadGreen = null ;
	[SerializeField] private GameObject effectEnemyDeadRed = null ;
	[SerializeField] private GameObject effectEnemyDeadBig = null ;
	[SerializeField] private GameObject effectEnemyDeadHha = null ;
	[SerializeField] private GameObject effectPickStart = null ;
	[SerializeField] private GameObject effectBloodBlue = null ;
	[SerializeField] private GameObject effectBloodRed = null ;
	/// <summary>
	/// Spawned by MateCollider at the spot where a mate joins the group.
	/// </summary>
	[SerializeField] private GameObject effectHeart = null ;
	[SerializeField] private GameObject effectOpeningBat = null ;
	[SerializeField] private GameObject effectCombo = null ;
	[SerializeField] private GameObject effectEnemyPt = null ;
	
	[SerializeField] private GameObject meter = null ;
	[SerializeField] private GameObject effectHitRed = null ;
	[SerializeField] private GameObject bgTree1 = null ;
	[SerializeField] private GameObject bgTree2 = null ;
	[SerializeField] private GameObject bgTree3 = null ;

	/// <summary>
	/// Instantiated by GameStage at the start of each stage; its tween's end starts play.
	/// </summary>
	[SerializeField] private GameObject stageTitle = null ;
	[SerializeField] private GameObject dialogHiScore = null ;
	
	[SerializeField] private UIAtlas enemyAtlas = null ;
	
	public static GameObject GetAttentionSprite() { return instance.attentionSprite; }
	public static GameObject GetFugitiveGO0() { return instance.Fugitive_go0; }
	public static GameObject GetFugitiveGO1() { return instance.Fugitive_go1; }
	public static GameObject GetFugitiveGO2() { return instance.Fugitive_go2; }
	
	public static GameObject DropCoinGO() { return instance.dropCoin_go; }
	public static GameObject StayCoinGO() { return instance.stayCoin_go; }
	public static GameObject GetCoinGO() { return instance.getCoin_go; }
	public static GameObject GetDialogGO() { return instance.dialogGO; }
	public static GameObject GetResultBoard() { return instance.resultBoard; }
	public static GameObject GetGameOverGO() { return instance.gameOverGO; }
	
	public static GameObject GetEffectMagnetPlayer() { return instance.effectMagnetPlayer; }
	
	public static GameObject GetEffectEnnemyDeadBlue() { return instance.effectEnemyDeadBlue; }
	public static GameObject GetEffectEnnemyDeadGreen() { return instance.effectEnemyDeadGreen; }
	public static GameObject GetEffectEnnemyDeadRed() { return instance.effectEnemyDeadRed; }
	public static GameObject GetEffectEnnemyDeadBig() { return instance.effectEnemyDeadBig; }
	public static GameObject GetEffectEnnemyDeadHha() { return instance.effectEnemyDeadHha; }
	
	public static GameObject GetEffectPickStart() { return instance.effectPickStart; }
	
	public static GameObject GetEffectBloodBlue() { return instance.effectBloodBlue; }
	public static GameObject GetEffectBloodRed() { return instance.effectBloodRed; }
	
	public static GameObject GetEffectHeart() { return instance.effectHeart; }
	public static GameObject GetOpeningBat() { return instance.effectOpeningBat; }
	public static GameObject GetEffectCombo() { return instance.effectCombo; }
	public static GameObject GetEffectEnemyPt() { return instance.effectEnemyPt; }

	
	public static GameObject GetMeter() { return instance.meter; }
	public static GameObject GetEffectHitRed() { return instance.effectHitRed; }
	
	public static GameObject GetBGTree1() { return instance.bgTree1; }
	public static GameObject GetBGTree2() { return instance.bgTree2; }
	public static GameObject GetBGTree3() { return instance.bgTree3; }
	
	public static GameObject GetStageTitle() { return instance.stageTitle; }
	public static GameObject GetDialogHiScore() { return instance.dialogHiScore; }
	
	public static UIAtlas GetEnemyAtlas() { return instance.enemyAtlas; }
}
