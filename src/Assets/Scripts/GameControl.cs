/*
 * Builds and manages one tennis match scene: the ground prefab and its surface physics, the player
 * and AI characters with their outfit textures, and the shared static state that many other
 * classes read. A match starts with InitGameParameter and LoadResources. LoadResources sets the
 * court physics, spawns and dresses both characters, publishes their transforms to the movement,
 * camera, logic and shadow scripts, then starts LoadRelayResources to place them for the first
 * serve. During play, SetTennisIsRunningToPlayer and SetTennisIsRunningToAIPlayer switch the net
 * planes and hit flags each time the ball changes direction. ResetServePara clears state between
 * points, gameOverSetPara freezes everything at the end, and UnloadResources drops every static
 * reference before the scene is left through LoadCurrentApplication.
 */
using UnityEngine;
using Tennis;
using System.Collections;
public class GameControl : MonoBehaviour 
{
/// <summary>
/// The ball's Rigidbody, found by tag in Awake and set back to null in UnloadResources; it is
/// static so any script can reach the ball without holding a scene reference.
/// </summary>
public static Rigidbody Tennis = null;		
	
/// <summary>
/// A downward force vector that LoadResources overwrites for each surface: y is -180 on Space and
/// HardLand, -220 on SoftLand and -140 on ClayLand. A ground number that matches none of those
/// cases keeps the previous value.
/// </summary>
public static Vector3 bounceForce = new Vector3(0,-180,0);
	
	/// <summary>
	/// Cached prefab for the ground. PreLoadResourcesGround replaces it, and UnloadResources sets
	/// it to null.
	/// </summary>
	public static GameObject staticGround = null;//地面静态资源
	
	
	/// <summary>
	/// Cached player and AI character prefabs. PreLoadResourcesPlayer fills both as a pair, male or
	/// female, so they always share one gender.
	/// </summary>
	public static GameObject staticPlayer = null;//角色静态资源
	public static GameObject staticAI = null;//AI静态资源
	
	

	/// <summary>
	/// Copied from GameData.readIsBoyPlaying when LoadResources runs. It decides which prefabs,
	/// body-part tags and texture tables are used.
	/// </summary>
	public static bool isBoyPlaying = true;			
	
	/// <summary>
	/// True while the ball is travelling toward the human player and false while it travels toward
	/// the AI. Only the two SetTennisIsRunningTo methods write it.
	/// </summary>
	public static bool tennisRunningToPlayer = false;
	
	/// <summary>
	/// Set to true by gameOverSetPara and back to false by ResetServePara at the start of the next
	/// point.
	/// </summary>
	public static bool gameOver = false;
	
	public UI_Playing_Controller uiPlayingCtrl;
	
	/// <summary>
	/// Shadow followers set in the Inspector. LoadResources points their follow target at the
	/// spawned characters, so they must be assigned before LoadResources runs.
	/// </summary>
	public ShadowFollow shadow_Player;
	
	public ShadowFollow shadow_AI;
	
	public Rigidbody TempTennis;				//上一次网球
	
	
	/// <summary>
	/// The spawned character instances. LoadRelayResources moves and turns them, so LoadResources
	/// must create them before the coroutine runs.
	/// </summary>
	public static GameObject objectPlayer;		//player
	public static GameObject objectAIplayer;		//AIplayer	
	
	/// <summary>
	/// The ground whose collider material bounciness LoadResources sets for each surface. The same
	/// value is then copied into PhysicsCalculate.
	/// </summary>
	public GameObject objectGround;
	
	void Start () 
	{		
		
	}
	
	/// <summary>
	/// Runs before LoadResources can be called. It requires an active object tagged "Tennis" that
	/// has a Rigidbody; if FindWithTag finds none, the following line throws.
	/// </summary>
	void Awake () 
	{
	    Tennis = GameObject.FindWithTag("Tennis").rigidbody;	
		// Gravity is switched off on the ball here, so until other code turns it back on, the ball
		// falls only under whatever forces the game applies to it.
		Tennis.rigidbody.useGravity = false;		
    }	
	
	/// <summary>
	/// Swaps the cached ground prefab for the one matching GameData.currentCourtNumber. The old
	/// reference is first passed to Resources.UnloadAsset, and then the field is replaced.
	/// </summary>
	public static void PreLoadResourcesGround()
    {
		if(staticGround) {
			Resources.UnloadAsset(staticGround);
		}
		//切换资源
		staticGround = Resources.Load(Store.ground[GameData.currentCourtNumber]) as GameObject;	
	}
	
	/// <summary>
	/// Reloads the cached player and AI prefabs. Both old references are released before either new
	/// one is loaded, and the gender flag chooses the male or female pair.
	/// </summary>
	public static void PreLoadResourcesPlayer()
    {
		if(staticPlayer) {
			Resources.UnloadAsset(staticPlayer);
		}
		if(staticAI) {
			Resources.UnloadAsset(staticAI);
		}
		
		//切换资源
		
		//切换角色资源
		if(GameData.readIsBoyPlaying()) {
			//玩家性别为男
			staticPlayer = Resources.Load(Store.man_player) as GameObject;
			// The AI prefab is always chosen together with the player prefab, so a male player
			// faces a male AI and a female player faces a female AI.
			staticAI 	 = Resources.Load(Store.AI_man_player) as GameObject;	
		}
		else {
			//玩家性别为女
			staticPlayer = Resources.Load(Store.girl_player) as GameObject;	
			staticAI 	 = Resources.Load(Store.AI_girl_player) as GameObject;	
		}
	}
	
	/// <summary>
	/// Builds the match scene in a fixed order: audio controller, ground prefab, surface physics,
	/// then characters and their textures. It ends by starting LoadRelayResources, which reads
	/// objectPlayer and objectAIplayer and therefore depends on the spawning done here.
	/// </summary>
	public void LoadResources()
    {      
		// An AudioController is created only when no instance exists yet, so calling this again
		// does not produce a second one.
		if ( AudioController.instance == null ) {
      		Instantiate(Resources.Load("AudioController"));
    	}
		
		//创建场景
		int worldTourNumber = GameData.readWorldTourMode();
		int prefabIndex = GameRule.WorldTourGroud[worldTourNumber];
		
		// The same number chooses the prefab from LandPrefabArr and the physics case below, so
		// reordering either one changes which physics goes with which prefab. An index outside the
		// array returns null, and then no ground is instantiated, but the switch still runs.
		GameObject prefabObj = GetLandPrefab(GameRule.WorldTourGroud[worldTourNumber]);
		if ( prefabObj ) {
			Instantiate(prefabObj); 
		}

		
		// Each surface sets one consistent group of values: ground bounciness, spin reduction
		// ratios on GroundCollisionPlane001, best hit height after landing, bounceForce, and the
		// hit lengths in GameLogic. For example, ClayLand gives bounciness 0.8, bounceForce y -140
		// and a non-serve hit length of 0.6. Any other index leaves every one of these at its
		// previous value.
		switch(prefabIndex){						
			// Space shares every value with HardLand, including the hard court texture swap.
			case (int)WorldTourGameGroundState.Space:
			case (int)WorldTourGameGroundState.HardLand:
				objectGround.collider.material.bounciness = 0.65f;
				GroundCollisionPlane001.topspinSubRadio = 0.35f;
				GroundCollisionPlane001.topspinSubRadioX= 0.2f;
			
				GroundCollisionPlane001.zhengpaiSubRadio = 0.45f;
				GroundCollisionPlane001.zhengpaiSubRadioX= 0.3f;
			
				GroundCollisionPlane001.backspinSubRadio = 0.7f;
				GroundCollisionPlane001.backspinSubRadioX= 0.4f;
			
				GroundCollisionPlane001.serveSubRadio = 0.1f;
				GroundCollisionPlane001.serveSubRadioX = 0.1f;
			
				TennisSpace.game_hit_fail_high.afterLandBestHitHigh = 1.1f;
			
				GameLogic.hitLengthNotServe = 0.7f;
				GameLogic.hitLengthForServe = 0.8f;
				GameLogic.AI_hitLength = 0.9f;
			
				// HardLand assigns bounceForce explicitly, so a value left over from an earlier
				// SoftLand or ClayLand load does not carry over.
				bounceForce = new Vector3(0,-180,0);
			
				// The court textures are replaced only on objects tagged HardCourt1 and
				// HardCourt2, and only when such objects exist. The texture index comes from the
				// world tour's color entry, not from the ground type.
				GameObject copy_hardcourt1 = GameObject.FindWithTag("HardCourt1");
				GameObject copy_hardcourt2 = GameObject.FindWithTag("HardCourt2");
				if(copy_hardcourt1) {
					copy_hardcourt1.renderer.material.mainTexture = Resources.Load(Store.court_texture1[GameRule.WorldTourGroundColor[worldTourNumber]]) as Texture2D;
				}
			
				if(copy_hardcourt2) {
					copy_hardcourt2.renderer.material.mainTexture = Resources.Load(Store.court_texture2[GameRule.WorldTourGroundColor[worldTourNumber]]) as Texture2D;
				}
			break;
		
			// SoftLand sets the lowest bounciness of the three cases (0.55) and the strongest
			// downward force (y -220). It does not touch the court textures.
			case (int)WorldTourGameGroundState.SoftLand:
				objectGround.collider.material.bounciness = 0.55f;
				GroundCollisionPlane001.topspinSubRadio = 0.25f;
				GroundCollisionPlane001.topspinSubRadioX= 0.15f;
			
				GroundCollisionPlane001.zhengpaiSubRadio = 0.35f;
				GroundCollisionPlane001.zhengpaiSubRadioX= 0.2f;
			
				GroundCollisionPlane001.backspinSubRadio = 0.5f;
				GroundCollisionPlane001.backspinSubRadioX= 0.3f;
			
				GroundCollisionPlane001.serveSubRadio = 0.07f;
				GroundCollisionPlane001.serveSubRadioX = 0.07f;
				
				TennisSpace.game_hit_fail_high.afterLandBestHitHigh = 1.1f;
				bounceForce = new Vector3(0,-220,0);
			
				GameLogic.hitLengthNotServe = 0.8f;
				GameLogic.hitLengthForServe = 0.9f;
				GameLogic.AI_hitLength = 1.0f;
			break;
		
			// ClayLand sets the highest bounciness (0.8), the weakest downward force (y -140) and
			// a higher best hit height (1.2 against 1.1).
			case (int)WorldTourGameGroundState.ClayLand:
				objectGround.collider.material.bounciness = 0.8f;
				GroundCollisionPlane001.topspinSubRadio = 0.5f;
				GroundCollisionPlane001.topspinSubRadioX= 0.4f;
			
				GroundCollisionPlane001.zhengpaiSubRadio = 0.6f;
				GroundCollisionPlane001.zhengpaiSubRadioX= 0.5f;
			
				GroundCollisionPlane001.backspinSubRadio = 0.8f;
				GroundCollisionPlane001.backspinSubRadioX= 0.6f;
			
				GroundCollisionPlane001.serveSubRadio = 0.15f;
				GroundCollisionPlane001.serveSubRadioX = 0.15f;
			
				TennisSpace.game_hit_fail_high.afterLandBestHitHigh = 1.2f;
				bounceForce = new Vector3(0,-140,0);	
			
				GameLogic.hitLengthNotServe = 0.6f;
			    GameLogic.hitLengthForServe = 0.8f;
			    GameLogic.AI_hitLength = 0.8f;
			break;

		}
		
		
		// Runs after the switch so that PhysicsCalculate receives the surface value just set. For
		// a HardLand court, groundMaterialBounce becomes 0.65.
		PhysicsCalculate.groundMaterialBounce = objectGround.collider.material.bounciness;
		
				
		// A slot value of -1 means "this part is not worn": the matching body-part object is
		// deactivated. Any other value is an index into the Store texture table for that part.
		int clearNumber = -1;
        // Re-read here rather than trusting the static, so the spawned characters always match the
        // saved gender setting.
        isBoyPlaying = GameData.readIsBoyPlaying();
		if(isBoyPlaying) {
			//新建对象
			objectPlayer = Instantiate(Resources.Load(Store.man_player)) as GameObject;
			objectAIplayer = Instantiate(Resources.Load(Store.AI_man_player)) as GameObject;
			
			GameLogic.player = objectPlayer.transform;
			GameLogic.AIplayer = objectAIplayer.transform;
			
			shadow_Player.follow = objectPlayer.transform;
			shadow_AI.follow = objectAIplayer.transform;
			
			PlayerMove.staticTransform = objectPlayer.transform;
			AIPlayerMove.staticTransform = objectAIplayer.transform;
			MainCamera.follow = objectPlayer.transform;
			
			// The array is built with an explicit size and an initializer, which C# allows only
			// when GlobalDefine.MAN_LIMB is a constant equal to the 11 tags listed. The tag order
			// fixes which GameData.PlayerCurrentAddress slot drives which part: 0 arms and legs, 1
			// clothes, 2 sleeve, 3 neck, 4 face, 5 and 6 caps, 7 to 9 hair, 10 racket.
			GameObject[] Body1_limb = new GameObject[GlobalDefine.MAN_LIMB]{GameObject.FindWithTag("Man_ArmsAndLegs"),
															GameObject.FindWithTag("Man_Clothes"),
															GameObject.FindWithTag("Man_Sleeve"),
															GameObject.FindWithTag("Man_Necks"),
															GameObject.FindWithTag("Man_Face"),
															GameObject.FindWithTag("Man_Cap1"),
															GameObject.FindWithTag("Man_Cap2"),
															GameObject.FindWithTag("Man_Hair1"),
															GameObject.FindWithTag("Man_Hair2"),
															GameObject.FindWithTag("Man_Hair3"),
															GameObject.FindWithTag("Man_Racket")};
		
			// Each part is activated before it is textured, so a part hidden by an earlier load
			// becomes visible again when its slot is no longer -1.
			if(GameData.PlayerCurrentAddress[0] != clearNumber) {
				Body1_limb[0].active = true;
				// For the arms and legs only, the texture is cleared on both the shared and the
				// per-renderer material before the new texture is set on the shared one. Assigning
				// through sharedMaterial changes the material asset itself, so every renderer
				// using that material shows the new texture.
				Body1_limb[0].renderer.sharedMaterial.mainTexture = null;
			    Body1_limb[0].renderer.material.mainTexture = null;
				Body1_limb[0].renderer.sharedMaterial.mainTexture = Resources.Load(Store.armsAndLegs[GameData.PlayerCurrentAddress[0]]) as Texture2D;
			}
			else {
				Body1_limb[0].active = false;
			}		
		
			if(GameData.PlayerCurrentAddress[1] != clearNumber) {
				Body1_limb[1].active = true;
				Body1_limb[1].renderer.sharedMaterial.mainTexture = Resources.Load(Store.clothes[GameData.PlayerCurrentAddress[1]]) as Texture2D;
			}
			else {
				Body1_limb[1].active = false;
			}		
		
			// The sleeve and neck have no texture table of their own. They copy whatever texture
			// the clothes material holds at this point, so they must come after slot 1. If slot 1
			// is -1, they take the texture that material already carried.
			if(GameData.PlayerCurrentAddress[2] != clearNumber) {
				Body1_limb[2].active = true;
				Body1_limb[2].renderer.sharedMaterial.mainTexture = Body1_limb[1].renderer.sharedMaterial.mainTexture;
			}
			else {
				Body1_limb[2].active = false;
			}		
		
			if(GameData.PlayerCurrentAddress[3] != clearNumber) {
				Body1_limb[3].active = true;
				Body1_limb[3].renderer.sharedMaterial.mainTexture = Body1_limb[1].renderer.sharedMaterial.mainTexture;
			}
			else {
				Body1_limb[3].active = false;
			}		
		
			if(GameData.PlayerCurrentAddress[4] != clearNumber) {
				Body1_limb[4].active = true;
				Body1_limb[4].renderer.sharedMaterial.mainTexture = Resources.Load(Store.faces[GameData.PlayerCurrentAddress[4]]) as Texture2D;
			}
			else {
				Body1_limb[4].active = false;
			}		
		
			// Both cap slots read from Store.cap, and all three hair slots read from Store.hair.
			// The slots differ only in which tagged object receives the texture.
			if(GameData.PlayerCurrentAddress[5] != clearNumber) {
				Body1_limb[5].active = true;
				Body1_limb[5].renderer.sharedMaterial.mainTexture = Resources.Load(Store.cap[GameData.PlayerCurrentAddress[5]]) as Texture2D;
			}
			else {
				Body1_limb[5].active = false;
			}		
			
			if(GameData.PlayerCurrentAddress[6] != clearNumber) {
				Body1_limb[6].active = true;
				Body1_limb[6].renderer.sharedMaterial.mainTexture = Resources.Load(Store.cap[GameData.PlayerCurrentAddress[6]]) as Texture2D;
			}
			else {
				Body1_limb[6].active = false;
			}	
		
			if(GameData.PlayerCurrentAddress[7] != clearNumber) {
				Body1_limb[7].active = true;
				Body1_limb[7].renderer.sharedMaterial.mainTexture = Resources.Load(Store.hair[GameData.PlayerCurrentAddress[7]]) as Texture2D;
			}
			else {
				Body1_limb[7].active = false;
			}		
		
			if(GameData.PlayerCurrentAddress[8] != clearNumber) {
				Body1_limb[8].active = true;
				Body1_limb[8].renderer.sharedMaterial.mainTexture = Resources.Load(Store.hair[GameData.PlayerCurrentAddress[8]]) as Texture2D;
			}
			else {
				Body1_limb[8].active = false;
			}			
		
			if(GameData.PlayerCurrentAddress[9] != clearNumber) {
				Body1_limb[9].active = true;
				Body1_limb[9].renderer.sharedMaterial.mainTexture = Resources.Load(Store.hair[GameData.PlayerCurrentAddress[9]]) as Texture2D;
			}
			else {
				Body1_limb[9].active = false;
			}		
		
			if(GameData.PlayerCurrentAddress[10] != clearNumber) {
				Body1_limb[10].active = true;
				Body1_limb[10].renderer.sharedMaterial.mainTexture = Resources.Load(Store.racket[GameData.PlayerCurrentAddress[10]]) as Texture2D;
			}
			else {
				Body1_limb[10].active = false;
			}	
			
			//AI Player
			GameObject[] AIBody1_limb = new GameObject[GlobalDefine.MAN_LIMB]{GameObject.FindWithTag("AI_Man_ArmsAndLegs"),
															GameObject.FindWithTag("AI_Man_Clothes"),
															GameObject.FindWithTag("AI_Man_Sleeve"),
															GameObject.FindWithTag("AI_Man_Necks"),
															GameObject.FindWithTag("AI_Man_Face"),
															GameObject.FindWithTag("AI_Man_Cap1"),
															GameObject.FindWithTag("AI_Man_Cap2"),
															GameObject.FindWithTag("AI_Man_Hair1"),
															GameObject.FindWithTag("AI_Man_Hair2"),
															GameObject.FindWithTag("AI_Man_Hair3"),
															GameObject.FindWithTag("AI_Man_Racket")};
			
			// The AI's outfit comes from a fixed row of Store.AI_Body_limb selected by the current
			// AI number, not from saved player choices. The same -1 rule and the same slot order
			// as the player's array apply.
			int AI_number = GameData.readCurrentAINumber();
			// Tags prefixed with AI_ keep these lookups separate from the player's parts.
			// FindWithTag returns one object per tag, so each tag must belong to a single object
			// in the scene.
			if(Store.AI_Body_limb[AI_number,0] != clearNumber) {
				AIBody1_limb[0].active = true;
				AIBody1_limb[0].renderer.sharedMaterial.mainTexture = null;
			    AIBody1_limb[0].renderer.material.mainTexture = null;
				AIBody1_limb[0].renderer.sharedMaterial.mainTexture = Resources.Load(Store.armsAndLegs[Store.AI_Body_limb[AI_number,0]]) as Texture2D;
			}
			else {
				AIBody1_limb[0].active = false;
			}		
		
			if(Store.AI_Body_limb[AI_number,1] != clearNumber) {
				AIBody1_limb[1].active = true;
				AIBody1_limb[1].renderer.sharedMaterial.mainTexture = Resources.Load(Store.clothes[Store.AI_Body_limb[AI_number,1]]) as Texture2D;
			}
			else {
				AIBody1_limb[1].active = false;
			}		
		
			if(Store.AI_Body_limb[AI_number,2] != clearNumber) {
				AIBody1_limb[2].active = true;
				// The AI's sleeve and neck copy the AI clothes texture in the same way, so AI slot
				// 1 must be handled first.
				AIBody1_limb[2].renderer.sharedMaterial.mainTexture = AIBody1_limb[1].renderer.sharedMaterial.mainTexture;
			}
			else {
				AIBody1_limb[2].active = false;
			}		
		
			if(Store.AI_Body_limb[AI_number,3] != clearNumber) {
				AIBody1_limb[3].active = true;
				AIBody1_limb[3].renderer.sharedMaterial.mainTexture = AIBody1_limb[1].renderer.sharedMaterial.mainTexture;
			}
			else {
				AIBody1_limb[3].active = false;
			}		
		
			if(Store.AI_Body_limb[AI_number,4] != clearNumber) {
				AIBody1_limb[4].active = true;
				AIBody1_limb[4].renderer.sharedMaterial.mainTexture = Resources.Load(Store.faces[Store.AI_Body_limb[AI_number,4]]) as Texture2D;
			}
			else {
				AIBody1_limb[4].active = false;
			}		
		
			if( Store.AI_Body_limb[AI_number,5] != clearNumber) {
				AIBody1_limb[5].active = true;
				AIBody1_limb[5].renderer.sharedMaterial.mainTexture = Resources.Load(Store.cap[Store.AI_Body_limb[AI_number,5]]) as Texture2D;
			}
			else {
				AIBody1_limb[5].active = false;
			}		
			
			if(Store.AI_Body_limb[AI_number,6] != clearNumber) {
				AIBody1_limb[6].active = true;
				AIBody1_limb[6].renderer.sharedMaterial.mainTexture = Resources.Load(Store.cap[Store.AI_Body_limb[AI_number,6]]) as Texture2D;
			}
			else {
				AIBody1_limb[6].active = false;
			}	
		
			if(Store.AI_Body_limb[AI_number,7] != clearNumber) {
				AIBody1_limb[7].active = true;
				AIBody1_limb[7].renderer.sharedMaterial.mainTexture = Resources.Load(Store.hair[Store.AI_Body_limb[AI_number,7]]) as Texture2D;
			}
			else {
				AIBody1_limb[7].active = false;
			}		
		
			if(Store.AI_Body_limb[AI_number,8] != clearNumber) {
				AIBody1_limb[8].active = true;
				AIBody1_limb[8].renderer.sharedMaterial.mainTexture = Resources.Load(Store.hair[Store.AI_Body_limb[AI_number,8]]) as Texture2D;
			}
			else {
				AIBody1_limb[8].active = false;
			}			
		
			if(Store.AI_Body_limb[AI_number,9] != clearNumber) {
				AIBody1_limb[9].active = true;
				AIBody1_limb[9].renderer.sharedMaterial.mainTexture = Resources.Load(Store.hair[Store.AI_Body_limb[AI_number,9]]) as Texture2D;
			}
			else {
				AIBody1_limb[9].active = false;
			}		
		
			if(Store.AI_Body_limb[AI_number,10] != clearNumber) {
				AIBody1_limb[10].active = true;
				AIBody1_limb[10].renderer.sharedMaterial.mainTexture = Resources.Load(Store.racket[Store.AI_Body_limb[AI_number,10]]) as Texture2D;
			}
			else {
				AIBody1_limb[10].active = false;
			}
			
			
		}
		else {
			// The female branch publishes the same transforms as the male branch, to the shadows,
			// GameLogic, both movement scripts and the camera. Only the body-part layout differs.
			objectPlayer = Instantiate(Resources.Load(Store.girl_player)) as GameObject;
			
			objectAIplayer = Instantiate(Resources.Load(Store.AI_girl_player)) as GameObject;
			
			shadow_Player.follow = objectPlayer.transform;
			shadow_AI.follow = objectAIplayer.transform;
			
			GameLogic.player = objectPlayer.transform;
			GameLogic.AIplayer = objectAIplayer.transform;
			
			PlayerMove.staticTransform = objectPlayer.transform;
			AIPlayerMove.staticTransform = objectAIplayer.transform;
			MainCamera.follow = objectPlayer.transform;
			
			
			// The female layout has seven slots, so GlobalDefine.GIRL_LIMB must be the constant 7.
			// Its order is 0 arms and legs, 1 clothes, 2 braid, 3 and 4 caps, 5 face, 6 racket,
			// which does not match the male indices.
			GameObject[] Body1_limb = new GameObject[GlobalDefine.GIRL_LIMB]{GameObject.FindWithTag("Girl_ArmsAndLegs"),
															GameObject.FindWithTag("Girl_Clothes"),
															GameObject.FindWithTag("Girl_Braid"),											
															GameObject.FindWithTag("Girl_Cap1"),
															GameObject.FindWithTag("Girl_Cap2"),
															GameObject.FindWithTag("Girl_Face"),
															GameObject.FindWithTag("Girl_Racket")};
		
			// Unlike the male branch, the female arms and legs are not cleared first; the new
			// texture goes straight onto the shared material.
			if(GameData.playerGirlCurrentDress[0] != clearNumber) {
				Body1_limb[0].active = true;
			    Body1_limb[0].renderer.sharedMaterial.mainTexture = Resources.Load(Store.girlArmsAndLegs[GameData.playerGirlCurrentDress[0]]) as Texture2D;
			}
			else {
				Body1_limb[0].active = false;
			}		
		
			if(GameData.playerGirlCurrentDress[1] != clearNumber) {
				Body1_limb[1].active = true;				
				Body1_limb[1].renderer.sharedMaterial.mainTexture = Resources.Load(Store.girlClothes[GameData.playerGirlCurrentDress[1]]) as Texture2D;
			}
			else {
				Body1_limb[1].active = false;
			}		
		
			// The braid has its own table, Store.girl_hair, and does not copy the clothes texture
			// the way the male sleeve and neck do.
			if(GameData.playerGirlCurrentDress[2] != clearNumber) {
				Body1_limb[2].active = true;				
				Body1_limb[2].renderer.sharedMaterial.mainTexture = Resources.Load(Store.girl_hair[GameData.playerGirlCurrentDress[2]]) as Texture2D;
			}
			else {
				Body1_limb[2].active = false;
			}		
		
			if(GameData.playerGirlCurrentDress[3] != clearNumber) {
				Body1_limb[3].active = true;				
				Body1_limb[3].renderer.sharedMaterial.mainTexture = Resources.Load(Store.cap[GameData.playerGirlCurrentDress[3]]) as Texture2D;
			}
			else {
				Body1_limb[3].active = false;
			}		
		
			if(GameData.playerGirlCurrentDress[4] != clearNumber) {
				Body1_limb[4].active = true;				
				Body1_limb[4].renderer.sharedMaterial.mainTexture = Resources.Load(Store.cap[GameData.playerGirlCurrentDress[4]]) as Texture2D;
			}
			else {
				Body1_limb[4].active = false;
			}		
		
			if(GameData.playerGirlCurrentDress[5] != clearNumber) {
				Body1_limb[5].active = true;				
				Body1_limb[5].renderer.sharedMaterial.mainTexture = Resources.Load(Store.girlFace[GameData.playerGirlCurrentDress[5]]) as Texture2D;
			}
			else {
				Body1_limb[5].active = false;
			}		
			
			if(GameData.playerGirlCurrentDress[6] != clearNumber) {
				Body1_limb[6].active = true;			
				Body1_limb[6].renderer.sharedMaterial.mainTexture = Resources.Load(Store.racket[GameData.playerGirlCurrentDress[6]]) as Texture2D;
			}
			else {
				Body1_limb[6].active = false;
			}	
			
			//AI Player
			GameObject[] AIBody1_limb = new GameObject[GlobalDefine.GIRL_LIMB]{GameObject.FindWithTag("AI_Girl_ArmsAndLegs"),
															GameObject.FindWithTag("AI_Girl_Clothes"),
															GameObject.FindWithTag("AI_Girl_Braid"),											
															GameObject.FindWithTag("AI_Girl_Cap1"),
															GameObject.FindWithTag("AI_Girl_Cap2"),
															GameObject.FindWithTag("AI_Girl_Face"),
															GameObject.FindWithTag("AI_Girl_Racket")};
			// Female AI outfits come from Store.AI_girl_limb, whose rows use the seven-slot female
			// order.
			int AI_number = GameData.readCurrentAINumber();
			if(Store.AI_girl_limb[AI_number,0] != clearNumber) {
				AIBody1_limb[0].active = true;
				AIBody1_limb[0].renderer.sharedMaterial.mainTexture = Resources.Load(Store.girlArmsAndLegs[Store.AI_girl_limb[AI_number,0]]) as Texture2D;
			}
			else {
				AIBody1_limb[0].active = false;
			}		
		
			if(Store.AI_girl_limb[AI_number,1] != clearNumber) {
				AIBody1_limb[1].active = true;
				AIBody1_limb[1].renderer.sharedMaterial.mainTexture = Resources.Load(Store.girlClothes[Store.AI_girl_limb[AI_number,1]]) as Texture2D;
			}
			else {
				AIBody1_limb[1].active = false;
			}		
		
			if(Store.AI_girl_limb[AI_number,2] != clearNumber) {
				AIBody1_limb[2].active = true;
				AIBody1_limb[2].renderer.sharedMaterial.mainTexture = Resources.Load(Store.girl_hair[Store.AI_girl_limb[AI_number,2]]) as Texture2D;
			}
			else {
				AIBody1_limb[2].active = false;
			}		
		
			if(Store.AI_girl_limb[AI_number,3] != clearNumber) {
				AIBody1_limb[3].active = true;
				AIBody1_limb[3].renderer.sharedMaterial.mainTexture = Resources.Load(Store.cap[Store.AI_girl_limb[AI_number,3]]) as Texture2D;
			}
			else {
				AIBody1_limb[3].active = false;
			}		
		
			if(Store.AI_girl_limb[AI_number,4] != clearNumber) {
				AIBody1_limb[4].active = true;
				AIBody1_limb[4].renderer.sharedMaterial.mainTexture = Resources.Load(Store.cap[Store.AI_girl_limb[AI_number,4]]) as Texture2D;
			}
			else {
				AIBody1_limb[4].active = false;
			}		
		
			if(Store.AI_girl_limb[AI_number,5] != clearNumber) {
				AIBody1_limb[5].active = true;
				AIBody1_limb[5].renderer.sharedMaterial.mainTexture = Resources.Load(Store.girlFace[Store.AI_girl_limb[AI_number,5]]) as Texture2D;
			}
			else {
				AIBody1_limb[5].active = false;
			}		
			
			if(Store.AI_girl_limb[AI_number,6] != clearNumber) {
				AIBody1_limb[6].active = true;
				AIBody1_limb[6].renderer.sharedMaterial.mainTexture = Resources.Load(Store.racket[Store.AI_girl_limb[AI_number,6]]) as Texture2D;
			}
			else {
				AIBody1_limb[6].active = false;
			}			
		}
					

		//加载剩余资源
		StartCoroutine(LoadRelayResources());
	}
	
	/// <summary>
	/// Puts both characters in their serve positions, waits 0.4 seconds, then places them again and
	/// starts the serve animations. Serve places 1 and 2 make the AI the server; places 3 and 4
	/// make the player the server.
	/// </summary>
	public IEnumerator LoadRelayResources()
    {         
		// Animation triggers are turned on first, because gameOverSetPara turns them off.
		PlayerAnimationControl.animationTrigger = true;
		AIPlayerAnimationControl.animationTrigger = true;
		// A serve_place outside the four cases moves no one and changes no ball visibility, in
		// both this switch and the one after the wait.
		switch(GameRule.serve_place) {
		case GameRule.servePlace.SERVE_PLACE_1_RIGHT:
			
			objectPlayer.transform.position = TennisSpace.PlayerServePosition1;
			objectAIplayer.transform.position = TennisSpace.AIPlayerServePosition1;
		
			// Only the server's rotation is reset to identity and then turned by its serveAngle
			// around Y. The receiver keeps whatever rotation it already had.
			objectAIplayer.transform.rotation = Quaternion.identity;
			objectAIplayer.transform.Rotate(0,AIPlayerMove.serveAngle, 0);
			
			// The server's held ball is shown and the receiver's is hidden. Each object is checked
			// first, since either one can be null, for example after UnloadResources.
			if(PlayerMove.objectTennis_player) {
				PlayerMove.objectTennis_player.active = false;
			}
			if(AIPlayerMove.objectTennis_AI) {
				AIPlayerMove.objectTennis_AI.active = true;
			}
		break;
		
		case GameRule.servePlace.SERVE_PLACE_2_LEFT:
			objectPlayer.transform.position = TennisSpace.PlayerServePosition2;
			objectAIplayer.transform.position = TennisSpace.AIPlayerServePosition2;
			
			objectAIplayer.transform.rotation = Quaternion.identity;
		    objectAIplayer.transform.Rotate(0,AIPlayerMove.serveAngle, 0);
				
			if(PlayerMove.objectTennis_player) {
				PlayerMove.objectTennis_player.active = false;
			}
			if(AIPlayerMove.objectTennis_AI) {
				AIPlayerMove.objectTennis_AI.active = true;
			}
		break;
		
		// Places 3 and 4 mirror places 1 and 2 with the roles swapped: the player is turned and
		// shows its ball, and the AI's ball is hidden.
		case GameRule.servePlace.SERVE_PLACE_3_LEFT:
			objectPlayer.transform.position = TennisSpace.PlayerServePosition3;
			objectAIplayer.transform.position = TennisSpace.AIPlayerServePosition3;
		
			objectPlayer.transform.rotation = Quaternion.identity;
			objectPlayer.transform.Rotate(0,PlayerMove.serveAngle, 0);
			
			if(PlayerMove.objectTennis_player) {
				PlayerMove.objectTennis_player.active = true;
			}
			if(AIPlayerMove.objectTennis_AI) {
				AIPlayerMove.objectTennis_AI.active = false;
			}
		break;
		
		case GameRule.servePlace.SERVE_PLACE_4_RIGHT:
			objectPlayer.transform.position = TennisSpace.PlayerServePosition4;
			objectAIplayer.transform.position = TennisSpace.AIPlayerServePosition4;
		
			objectPlayer.transform.rotation = Quaternion.identity;
			objectPlayer.transform.Rotate(0,PlayerMove.serveAngle, 0);
			
			if(PlayerMove.objectTennis_player) {
				PlayerMove.objectTennis_player.active = true;
			}
			if(AIPlayerMove.objectTennis_AI) {
				AIPlayerMove.objectTennis_AI.active = false;
			}
		break;		
		}
		
		
		// WaitForSeconds counts scaled time. With the timeScale of 1.25 set in InitGameParameter,
		// this pause lasts about 0.32 real seconds.
		yield return new WaitForSeconds(0.4F);
		
		// The positions, rotations and ball visibility are applied again after the wait, so any
		// movement during the pause is overwritten before the animations begin.
		switch(GameRule.serve_place) {
		case GameRule.servePlace.SERVE_PLACE_1_RIGHT:
			
			objectPlayer.transform.position = TennisSpace.PlayerServePosition1;
			objectAIplayer.transform.position = TennisSpace.AIPlayerServePosition1;
			
			objectAIplayer.transform.rotation = Quaternion.identity;
			objectAIplayer.transform.Rotate(0,AIPlayerMove.serveAngle, 0);
			
			if(PlayerMove.objectTennis_player) {
				PlayerMove.objectTennis_player.active = false;
			}
			if(AIPlayerMove.objectTennis_AI) {
				AIPlayerMove.objectTennis_AI.active = true;
			}
			
			// The server gets the idle-to-bounce animation and the receiver goes to idle. Which
			// animation each side plays depends only on serve_place.
			AIPlayerAnimationController.PlayAIAnimation(AIPlayerAnimationControl.AIPlayerAnimationState.AIPLAYER_ANIMATION_FORM_IDLE_TO_BOUNCE);
			PlayerAnimationController.PlayPlayerAnimation(PlayerAnimationControl.PlayerAnimationState.PLAYER_ANIMATION_TO_IDLE);
		break;
		
		case GameRule.servePlace.SERVE_PLACE_2_LEFT:
			objectPlayer.transform.position = TennisSpace.PlayerServePosition2;
			objectAIplayer.transform.position = TennisSpace.AIPlayerServePosition2;
			
			objectAIplayer.transform.rotation = Quaternion.identity;
		    objectAIplayer.transform.Rotate(0,AIPlayerMove.serveAngle, 0);
			
			if(PlayerMove.objectTennis_player) {
				PlayerMove.objectTennis_player.active = false;
			}
			if(AIPlayerMove.objectTennis_AI) {
				AIPlayerMove.objectTennis_AI.active = true;
			}
			
			AIPlayerAnimationController.PlayAIAnimation(AIPlayerAnimationControl.AIPlayerAnimationState.AIPLAYER_ANIMATION_FORM_IDLE_TO_BOUNCE);
			PlayerAnimationController.PlayPlayerAnimation(PlayerAnimationControl.PlayerAnimationState.PLAYER_ANIMATION_TO_IDLE);
		break;
		
		case GameRule.servePlace.SERVE_PLACE_3_LEFT:
			objectPlayer.transform.position = TennisSpace.PlayerServePosition3;
			objectAIplayer.transform.position = TennisSpace.AIPlayerServePosition3;
			
			objectPlayer.transform.rotation = Quaternion.identity;
			objectPlayer.transform.Rotate(0,PlayerMove.serveAngle, 0);
			
			if(PlayerMove.objectTennis_player) {
				PlayerMove.objectTennis_player.active = true;
			}
			if(AIPlayerMove.objectTennis_AI) {
				AIPlayerMove.objectTennis_AI.active = false;
			}
			// With the player serving, the animations are swapped: the AI idles and the player
			// starts the bounce.
			AIPlayerAnimationController.PlayAIAnimation(AIPlayerAnimationControl.AIPlayerAnimationState.AIPLAYER_ANIMATION_TO_IDLE);
			PlayerAnimationController.PlayPlayerAnimation(PlayerAnimationControl.PlayerAnimationState.PLAYER_ANIMATION_FORM_IDLE_TO_BOUNCE);
		break;
		
		case GameRule.servePlace.SERVE_PLACE_4_RIGHT:
			objectPlayer.transform.position = TennisSpace.PlayerServePosition4;
			objectAIplayer.transform.position = TennisSpace.AIPlayerServePosition4;
			
			objectPlayer.transform.rotation = Quaternion.identity;
			objectPlayer.transform.Rotate(0,PlayerMove.serveAngle, 0);
			
			if(PlayerMove.objectTennis_player) {
				PlayerMove.objectTennis_player.active = true;
			}
			
			if(AIPlayerMove.objectTennis_AI) {
				AIPlayerMove.objectTennis_AI.active = false;
			}
			AIPlayerAnimationController.PlayAIAnimation(AIPlayerAnimationControl.AIPlayerAnimationState.AIPLAYER_ANIMATION_TO_IDLE);
			PlayerAnimationController.PlayPlayerAnimation(PlayerAnimationControl.PlayerAnimationState.PLAYER_ANIMATION_FORM_IDLE_TO_BOUNCE);
		break;		
		}
	}
	
	
	/// <summary>
	/// Called when the ball heads toward the AI. It flips tennisRunningToPlayer to false, clears
	/// the AI-side ground collision flag, and blocks both sides from hitting; other code has to
	/// grant a hit again.
	/// </summary>
	public static void SetTennisIsRunningToAIPlayer()
    {
		// This method switches the enabled state of the Planenet1 and Planenet2 components
		// themselves.
		Planenet1.pain1.enabled = true;	//玩家
		Planenet2.pain2.enabled = false;
		
		tennisRunningToPlayer = false;
			
		GroundCollisionPlane001.CollisionAIPlayerSide = false;
	
		GameLogic.canAIHitTennis = false;
		GameLogic.canPlayerHitTennis = false;			
	}
	
	/// <summary>
	/// Called when the ball heads toward the player. It chooses the player's hit length, switches
	/// which net plane collides, and clears any touch gesture already in progress.
	/// </summary>
	public static void SetTennisIsRunningToPlayer()
    {
		// Just after an AI serve, the serve length applies. For example, on a hard court the
		// length is 0.8 instead of 0.7.
		if(TennisState.currentState == TennisState.state.TENNIS_STATE_AIPLAYER_HAS_SERVE) {
			GameLogic.hitLength = GameLogic.hitLengthForServe;
		}
		else {
			GameLogic.hitLength = GameLogic.hitLengthNotServe;
		}
		// Only one net plane collider is active at a time: Planenet1's is turned off and
		// Planenet2's is turned on while the ball travels toward the player.
		Planenet1.pain1.collider.enabled = false;				 	//双面碰撞，当玩家击球出界的时候，可以触碰		
		Planenet2.pain2.collider.enabled = true;
		  
			
		tennisRunningToPlayer = true;

		GroundCollisionPlane001.CollisionPlayerSide = false;
		
		// Clearing the finger state and both touch positions means a swipe begun earlier is not
		// counted as the return shot.
		GameLogic.currentFingerState = GameLogic.fingerState.FINGER_STATE_NULL;
		GameLogic.touchStartPosition = Vector3.zero;
		GameLogic.touchMovedPosition = Vector3.zero;
		
			GameLogic.canAIHitTennis = false; //禁用碰撞
		GameLogic.canPlayerHitTennis = false;
	}
	
	/// <summary>
	/// Sets up everything for a new match: time scale, first server, set and game counts, cleared
	/// statistics, a saved world tour match if one exists, tie-break setting and serve place. It
	/// must run before LoadRelayResources, which reads GameRule.serve_place.
	/// </summary>
	public static void InitGameParameter()
    {
		// Larger screen categories get a faster game: 1.25, 1.20 or 1.15. A category outside these
		// three leaves timeScaleSpeed as it was.
		switch(GlobalDefine.currentScreenArea){
			case GlobalDefine.screenArea.largeThan800:
				GlobalDefine.timeScaleSpeed = 1.25f;
				break;
			
			case GlobalDefine.screenArea.equal800:
				GlobalDefine.timeScaleSpeed = 1.20f;
				break;
			
			case GlobalDefine.screenArea.smallThan800:
				GlobalDefine.timeScaleSpeed = 1.15f;
				break;
		}
		
		// Every time-based step in the game, including the WaitForSeconds in LoadRelayResources,
		// scales with this value.
		Time.timeScale = GlobalDefine.timeScaleSpeed;
		
		// The first server is written to both firstServePlayer and serve_player. Later branches
		// may overwrite firstServePlayer alone.
		GameRule.isSetDetermineVictory = false;		
		//init serve state
		if(GameData.readFirstServePlayer()) {
			GameRule.firstServePlayer = GameRule.servePlayer.PLAYER;
			GameRule.serve_player 		= GameRule.servePlayer.PLAYER;
		}
		else {
			GameRule.firstServePlayer = GameRule.servePlayer.AI_PLAYER;
			GameRule.serve_player 		= GameRule.servePlayer.AI_PLAYER;
		}
		
		// True means best of three sets; false means best of five.
		if(GameData.readNumberOfSets()) {
			//three sets, two win
			GameRule.currentGameWinMode = GameRule.GameWinMode.THREE_TWO_WIN;
		}
		else {
			//five sets, threee win		
			GameRule.currentGameWinMode = GameRule.GameWinMode.FIVE_THREE_WIN;
		}
				
		// Small-inning counts start at 4 each only in WT_1000 or GRAND_SLIM when readNumberOfGames
		// is true. QUICK_PLAYER starts them at 0, and any other mode leaves them unchanged.
		switch(GameRule.currentGameMode) {
		case GameRule.GameMode.WT_1000:
		case GameRule.GameMode.GRAND_SLIM:
			if(GameData.readNumberOfGames()) {
				//six games, four win
				GameInning.AIPlayerWinSmallInningNum = 4;
				GameInning.PlayerWinSmallInningNum = 4;
			}
			else{
				GameInning.AIPlayerWinSmallInningNum = 0;
				GameInning.PlayerWinSmallInningNum = 0;
			}		
			break;
		
		case GameRule.GameMode.QUICK_PLAYER:
			GameInning.AIPlayerWinSmallInningNum = 0;
			GameInning.PlayerWinSmallInningNum = 0;
			break;
		}
		
		// Points, sets, per-set statistics and serve, ace, winner, break-point and total-point
		// counters all go back to zero before any saved match is loaded over them.
		GameInning.player_scores = 0;
		GameInning.AI_player_scores = 0;	

		GameInning.PlayerWinBigInningNum = 0;
		GameInning.AIPlayerWinBigInningNum = 0;
		GameInning.currentSetsNumber = 0;
		
		//statistic init
		for(int i=0; i<GameInning.SETS_LARGEST_NUMBER; i++) {
			GameInning.SetsStatistic_player[i] = 0;
			GameInning.SetsStatistic_AI[i] = 0;
		}
		
		GameInning.firstServeSum_player = 0; 			//计算总共的发球次数
		GameInning.firstServeSuccess_player = 0; 		//计算发球成功的次数
		
		GameInning.firstServeSum_AI = 0; 			//计算总共的发球次数
		GameInning.firstServeSuccess_AI = 0; 		//计算发球成功的次数
		
		GameInning.serveFastest_player = 0.0f;		//发球最快
		GameInning.serveFastest_AI = 0.0f;
		
		GameInning.aces_player = 0; //玩家ACES数
		GameInning.aces_AI = 0; //AIplayerACES数
		
		GameInning.winners_player = 0; //玩家靠自己得分的次数
		GameInning.winners_AI = 0; 		//Aiplayer靠自己得分 的次数
		
		GameInning.BreakPointsSum_player = 0 ;			//对方发球的次数总和
		GameInning.BreakPointsSuccess_player = 0;		//对方发球得分次数总和
		GameInning.BreakPointsSum_AI = 0 ;			//对方发球的次数总和
		GameInning.BreakPointsSuccess_AI = 0;		//对方发球得分次数总和
		
		GameInning.TotalPointWon_player = 0;				//总得分数
		GameInning.TotalPointWon_AI = 0;
		
		//训练模式下，玩家先发球
		if(GameRule.currentGameMode == GameRule.GameMode.TRANNING) {
			// In training mode only firstServePlayer is forced to PLAYER, and serve_player keeps
			// the value set above. The serve-place switch below then follows firstServePlayer and
			// uses place 4.
			GameRule.firstServePlayer = GameRule.servePlayer.PLAYER;
		}
		else {
			switch(GameRule.currentGameMode) {
			case GameRule.GameMode.WT_1000:
				case GameRule.GameMode.GRAND_SLIM:
				//在进入比赛之前，如果存在正在进行中的比赛信息, 则载入
				int WorldTourNumber = GameData.readWorldTourMode();
				// A saved state of exactly 1 means an unfinished world tour match is stored for
				// this tour. Its sets, games and points replace the zeros written above.
				int isSaved = GameData.readWorldTourSaveState(WorldTourNumber);
				
				if(isSaved == 1) {									
					GameInning.AIPlayerWinBigInningNum = GameData.readWorldTourSaveBigInningAI(WorldTourNumber);
					GameInning.PlayerWinBigInningNum = GameData.readWorldTourSaveBigInningPlayer(WorldTourNumber);
					GameInning.AIPlayerWinSmallInningNum = GameData.readWorldTourSaveSmallInningAI(WorldTourNumber);
					GameInning.PlayerWinSmallInningNum = GameData.readWorldTourSaveSmallInningPlayer(WorldTourNumber);
				
					GameInning.AI_player_scores = GameData.readWorldTourSaveScoresAI(WorldTourNumber);
					GameInning.player_scores = GameData.readWorldTourSaveScoresPlayer(WorldTourNumber);
				
					// A value above 0 makes PLAYER the server here; 0 or less makes AI_PLAYER the
					// server.
					if(GameData.readWorldTourSaveAIPlayerServer(WorldTourNumber) > 0) {
						GameRule.firstServePlayer = GameRule.servePlayer.PLAYER;
						GameRule.serve_player 		= GameRule.servePlayer.PLAYER;
					}
					else {
						GameRule.firstServePlayer = GameRule.servePlayer.AI_PLAYER;
						GameRule.serve_player 		= GameRule.servePlayer.AI_PLAYER;
					}
				
					//七大数据：初始化Game数据
					GameData.resetWorldTourSaveStatists(WorldTourNumber);
					
					// The saved statistics are reset, and the save state is set to -1, so the
					// check against 1 fails next time and the same save is not loaded twice.
					GameData.ResetWorldTourStatistInfo(WorldTourNumber);
					GameData.readWorldTourSaveIsSetDetermineVictory(WorldTourNumber);
					GameData.saveWorldTourSaveState(WorldTourNumber, -1);							
				}
			
		
			
				break;
			}
		}
		
		//是否进入Tie break
		if(GameData.readIsTieBreak()) {
			// This flag follows the saved tie-break setting for every game mode.
			GameRule.isDetermineEnable = true;	
		}
		else {
			GameRule.isDetermineEnable = false;
		}
					
		//发球位置switch初始化
		switch(GameRule.firstServePlayer) {
		// The player always starts from serve place 4 and the AI from serve place 1. These are the
		// player-serve and AI-serve cases in LoadRelayResources.
		case GameRule.servePlayer.PLAYER:
			GameRule.ChangeServePlayer(GameRule.servePlayer.PLAYER);
			GameRule.serve_place = GameRule.servePlace.SERVE_PLACE_4_RIGHT;
		break;
	
		case GameRule.servePlayer.AI_PLAYER:
			GameRule.ChangeServePlayer(GameRule.servePlayer.AI_PLAYER);
			GameRule.serve_place = GameRule.servePlace.SERVE_PLACE_1_RIGHT;
		break;
		}
		
		//显示比分UI		
		if(Playing_UI.uiPlayingInstance) {				
			Playing_UI.uiPlayingInstance.ShowVSscores();
		}
		
		// Scores are shown only when a Playing_UI instance exists. The AI difficulty is then
		// chosen by device, and the collision, movement and run states are cleared.
		AIPlayerDifficulty.ChangeTheDifficultyDepandOnPhone();	
		
		// Ground collision stays off until other code turns it back on.
		GroundCollisionPlane001.collisionEnbale = false;
		AIPlayerMove.AIplayerCurrentRunMode = AIPlayerMove.AIPlayerRunMode.AIPLAYER_MODE_NULL;
		PlayerMove.playerCurrentRunMode = PlayerMove.PlayerRunMode.PLAYER_MODE_NULL;
		PlayerMove.playerCurrentMoveState = PlayerMove.PlayerMoveState.PLAYER_NOT_MOVE;
		AIPlayerMove.AIplayerCurrentMoveState = AIPlayerMove.AIPlayerMoveState.AIPLAYER_NOT_MOVE;
		
		AIPlayerMove.stopMove();
		PlayerMove.stopMove();	
		
		// The count of failed serves starts at zero, and the game-over screen is not shown.
		GameRule.currentServeFailNum = 0;
		GameRule.shouldShowGameOver = false;
	}
	
	
	
	/// <summary>
	/// Resets state between points without touching the score. It also undoes the flags that
	/// gameOverSetPara sets: gameOver goes back to false and both animation triggers come back on.
	/// </summary>
	public static void ResetServePara()
    {
		gameOver = false;
		
		PlayerAnimationControl.animationTrigger = true;
		AIPlayerAnimationControl.animationTrigger = true;
	
		//碰撞模块
		GroundCollisionPlane001.CollisionAIPlayerSide = false;
		GroundCollisionPlane001.CollisionPlayerSide = false;
		
		//网球模块
		TennisScript.SetCurrentHitMethod(TennisScript.TennisFlyPattern.HIT_NULL);
		// The ball's fly pattern and state machine are cleared before the AI hit parameters are
		// recomputed, so the AI's serve starts from a clean state.
		TennisState.resetTennisState();
		
		//玩家模块		
		PlayerMove.playerCurrentMoveState = PlayerMove.PlayerMoveState.PLAYER_NOT_MOVE;
		
		//AIplayer模块
		AIPlayerMove.AIplayerCurrentMoveState = AIPlayerMove.AIPlayerMoveState.AIPLAYER_NOT_MOVE;
		
		//AIplayer击球模块
		AIPlayerDifficulty.ResetServeParameter();
		// These AI difficulty calls set up the hit method, hit side and net-clearing height for
		// the next point.
		AIPlayerDifficulty.SetHitMethodParameter();	//让hit method生效
		AIPlayerDifficulty.SetHitSideParameter(); //让hit side生效
		
		AIPlayerDifficulty.SetAIplayerPassNetHighDifficulity();
		
		//站位模块
		TennisSpace.playerCurrentStandPosition = TennisSpace.PlayerStandPosition.PLAYER_STAND_BOTTOM_USE_AFTER_LAND;
		TennisSpace.AIplayerCurrentStandPosition = TennisSpace.AIPlayerStandPosition.AIPLAYER_STAND_BOTTOM_USE_AFTER_LAND;
		
		AIPlayerMove.AIplayerCurrentRunMode = AIPlayerMove.AIPlayerRunMode.AIPLAYER_MODE_NULL;
		PlayerMove.playerCurrentRunMode = PlayerMove.PlayerRunMode.PLAYER_MODE_NULL;
		
		//球拍运动方法
		TennisScript.playerCurrentHitMethod = TennisScript.playerHitMethod.PLAYER_HIT_METHOD_NULL;
		TennisScript.AIplayerCurrentHitMethod = TennisScript.AIplayerHitMethod.AIPLAYER_HIT_METHOD_NULL;
		//reset tennisScript time
		TennisScript.tr.time = 0;
		
		GameLogic.touchStartPosition = Vector3.zero;
		GameLogic.touchMovedPosition = Vector3.zero;
		GameLogic.touchBegin = false;
		GameLogic.touchEnd = false;
		
		AIPlayerDifficulty.notOutContinueCount_sum = 0;
		AIPlayerDifficulty.outContinueCount_sum = 0;
	
		// Sounds are stopped only when an AudioController exists, so this method also works before
		// LoadResources has created one.
		if(AudioController.instance) {
			AudioController.instance.StopAllSounds();
		}
		
		// Run modes are set to NULL both before and after stopMove, and the move states are set
		// last. Whatever stopMove changes, both characters end in no run mode and not moving.
		AIPlayerMove.AIplayerCurrentRunMode = AIPlayerMove.AIPlayerRunMode.AIPLAYER_MODE_NULL;
		PlayerMove.playerCurrentRunMode = PlayerMove.PlayerRunMode.PLAYER_MODE_NULL;
		AIPlayerMove.stopMove();
		PlayerMove.stopMove();	
		
		AIPlayerMove.AIplayerCurrentRunMode = AIPlayerMove.AIPlayerRunMode.AIPLAYER_MODE_NULL;
		PlayerMove.playerCurrentRunMode = PlayerMove.PlayerRunMode.PLAYER_MODE_NULL;
		
		//玩家模块		
		PlayerMove.playerCurrentMoveState = PlayerMove.PlayerMoveState.PLAYER_NOT_MOVE;
		
		//AIplayer模块
		AIPlayerMove.AIplayerCurrentMoveState = AIPlayerMove.AIPlayerMoveState.AIPLAYER_NOT_MOVE;
	}
	
	/// <summary>
	/// Freezes a finished match: ground collision and animation triggers are turned off, both
	/// characters stop, serve and hit states are cleared, and neither side may hit. ResetServePara
	/// is what turns the animation triggers back on.
	/// </summary>
	public static void gameOverSetPara()
    {
		GroundCollisionPlane001.collisionEnbale = false;
		gameOver = true;

		
		PlayerAnimationControl.animationTrigger = false;
		AIPlayerAnimationControl.animationTrigger = false; 
		
		AIPlayerMove.stopMove();
		PlayerMove.stopMove();
				
		//网球模块
		TennisScript.SetCurrentHitMethod(TennisScript.TennisFlyPattern.HIT_NULL);
		TennisState.resetTennisState();
		//玩家模块		
		PlayerMove.playerCurrentMoveState = PlayerMove.PlayerMoveState.PLAYER_NOT_MOVE;
		
		//AIplayer模块
		AIPlayerMove.AIplayerCurrentMoveState = AIPlayerMove.AIPlayerMoveState.AIPLAYER_NOT_MOVE;
		
		AIPlayerMove.AIplayerCurrentRunMode = AIPlayerMove.AIPlayerRunMode.AIPLAYER_MODE_NULL;
		PlayerMove.playerCurrentRunMode = PlayerMove.PlayerRunMode.PLAYER_MODE_NULL;
		//球拍运动方法
		TennisScript.playerCurrentHitMethod = TennisScript.playerHitMethod.PLAYER_HIT_METHOD_NULL;
		TennisScript.AIplayerCurrentHitMethod = TennisScript.AIplayerHitMethod.AIPLAYER_HIT_METHOD_NULL;
		
		TennisState.SetPlayerServeState(TennisState.playerServeState.SERVE_STATE_NULL);
		TennisState.SetAIPlayerServeState(TennisState.AIplayerServeState.AI_SERVE_STATE_NULL);
		
		TennisScript.SetCurrentHitMethod(TennisScript.TennisFlyPattern.HIT_NULL);
		
		// The ball state ends as GAME_OVER, after the reset on the lines above, so this value is
		// the one that remains.
		TennisState.SetCurrentState(TennisState.state.TENNIS_STATE_GAME_OVER);
		//reset tennisScript time
		TennisScript.tr.time = 0;
		//玩家处于不能发球状态
		GameLogic.touchBegin = false;
		GameLogic.touchEnd = false;
	
		// Both hit flags end false, so a late touch or an AI update cannot start another shot.
		GameLogic.canPlayerHitTennis = false;
		GameLogic.canAIHitTennis = false;
	}
	
	/// <summary>
	/// Tears the match down before another scene loads. It destroys the playing and game-over UI
	/// objects, nulls every static reference to scene objects, then asks Unity to unload unused
	/// assets and runs a garbage collection.
	/// </summary>
	public static void UnloadResources()
	{	
		if(MonoInstance<Playing_UI>.instance) {
			MonoInstance<Playing_UI>.instance.uiPlayingCtrl.uiPlaying.DestroyObject();
		}
		
		if(MonoInstance<GameOver_UI>.instance) {
			MonoInstance<GameOver_UI>.instance.uiPlayingCtrl.uiGameOver.DestroyObject();
		}
		
		// The statics are nulled before Resources.UnloadUnusedAssets runs, because assets still
		// referenced from a static field count as in use and would not be unloaded.
		UI_Playing_Controller.instance = null;
		
		//网球
		Tennis = null;
		
		//应进入游戏界面加截
		objectPlayer = null;		//player
		objectAIplayer = null;		//AIplayer	
		
		staticGround = null;		//地面静态资源
		staticPlayer = null;		//角色静态资源
		staticAI = null;			//AI静态资源
		
		AIPlayerMove.staticTransform = null;
		GameLogic.player = null;
		GameLogic.AIplayer = null;
		
		GameLogic.playerHandTransform = null;
		GameLogic.AIplayerHandTransform = null;
		
		MainCamera.follow = null;
		
		Planenet1.pain1 = null;
		Planenet2.pain2 = null;
		PlayerMove.staticTransform = null;
		PlayerMove.objectTennis_player = null;
		AIPlayerMove.objectTennis_AI = null;
		AIPlayerMove.staticTransform = null;
		Playing_UI.uiPlayingInstance = null;
		PlayerAnimationController.playerAnCtrl= null;
		AIPlayerAnimationController.AIAnCtrl = null;
		TennisScript.tr = null;
		TennisScript.staticRigidbody = null;
	
		Tranning_Ani.AniInstance = null;
		
		
		// These two calls release assets and managed memory only after all the references above
		// have been dropped.
		Resources.UnloadUnusedAssets();

		System.GC.Collect();
	}
		
	/// <summary>
	/// Records which scene should come next and then opens the "Loading" scene. The static is
	/// written first so that it is already set when the loading scene starts.
	/// </summary>
	public static void LoadCurrentApplication(UI_Loading.LoadScene current)
	{	
		UI_Loading.currentLoadScene = current;
		Application.LoadLevel("Loading");
	}
	
	
	/// <summary>
	/// Returns the ground prefab for an index, or null when the index is out of range. For example,
	/// with three prefabs, indexes -1 and 3 both return null, and LoadResources then instantiates
	/// no ground.
	/// </summary>
	public GameObject GetLandPrefab( int index )
	{
		if ( index < 0 || index >= LandPrefabArr.Length ) {
			return null;
		}
		
		return LandPrefabArr[index];
	}
	
	/// <summary>
	/// Ground prefabs assigned in the Inspector, indexed by the ground type values from
	/// GameRule.WorldTourGroud.
	/// </summary>
	public GameObject [] LandPrefabArr;
}
