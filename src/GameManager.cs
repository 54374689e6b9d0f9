/*
 * Holds one shared set of mutable game settings and progress values that scene scripts read and
 * overwrite across scene loads, reached through a lazily built single instance. The instance also
 * listens for store purchases; buying the first store good saves an ad-removal flag that the menu
 * and selection scripts check before showing ads. Nothing here is saved except that flag, so every
 * other value starts from its default on each launch.
 */
using UnityEngine;
using Soomla;
using Soomla.Store;

/// <summary>
/// A plain class, not a component, so it survives scene loads and needs no object in any scene.
/// </summary>
public class GameManager
{
    //"singleton" instance, lifetime = app. lifetime
    static GameManager instance;
	
	// declarations across classes
    public int LevelThreshold = 5;				
    /// <summary>
    /// LevelEnabler replaces this default for levels 1 to 10, and PlayerControll plays its death
    /// animation once it reaches zero or below.
    /// </summary>
    public int PlayerHealth = 20;
	public bool isAttackPos = true;
    public int NoPassenger = 2;					
	public bool isGameStart = false;
    public int NumOfEnemiesHit = 0;

    public int currentCamera = 0;
	
    /// <summary>
    /// SelectionScript writes the picked track number here, and LevelEnabler uses it to choose
    /// threshold and health.
    /// </summary>
    public int currentLevel = 2;

	public Camera camera;

	public int selectedTrack=1;

	public int selectedMode = 2;

	public int pessngertobeactive = 1;
    public int selectedCar = 1;

	/// <summary>
	/// MainMenuScript clears this on its first Start, so only later main menu loads in the same run
	/// show the rate-us dialog.
	/// </summary>
	public bool IsFirstTime=true;
	public bool helpEnable=true;
	
	public float steerAngle=0f;
	public int timerTime = 0;

	public int numofwhite=1;
	public int Texturenum=2;
	public int taximodel = 1;

	public float FuelValue = 250f;
	public int Fuelrunning = 250;  
	public float WheelValue = 250f;
	public float EnginValue = 250f;
	public float ConstValue = 25f;
	public int Money = 0;
	public bool isbreakenable = true;

	public int mainMenuAdsCounter=0;
	public int finalSceneAdsCounter = 0;
	
	public int controlls = 1;
	public int MapChange = 1;
	public int dropdown = 1;
	
	public int numBoxes = 0;
	public int SelSceneAdsCounter = 0;
	public int numoflevel;
	
	public bool isNextLevelLoaded = false;
	
	public bool IsFirstTimeADMob;
	public bool isTheifCaught = false;
	public bool ChangeVelocity = false;
	public bool isReqProduct = false;
	
	public bool levelwin = false;
	
	public int speedcar;
	
	public int chartboostCounter=0;
	public bool isChartBoostEnable = false;
	
	public int score = 0;
	
	GameObject gameSound;
	
	public float levelprogress = 0.0f;
	public float Assinglevelprogress = 0.0f;
	
	public int addCounter = 0;

	public bool restoreButtonClicked = false;
	
	public bool pauseStatus = false;
	public bool gameoverStatus = false;

	public bool startTimer = false;
	public bool countingStatus = false;
	public bool gameoverhitground = false;
	public int seconSceneAdsCounter=0;
	public int firstSceneAdsCounter=0;
	public int numofpessenger;
	
	public bool taskcomplete = false;
	public bool ispessangerloaded=false;
	
	public bool leveltrue = false;	
	public bool pessengertrue = false;	
	public bool left=false;	
	public bool right=false;

	public GameObject pessnger;
	public GameObject tutroil;
	public GameObject whitespot;
	public GameObject redspot;
	public GameObject pessngerinto;
	

	/// <summary>
	/// Private, so Instance is the only way to build it; the purchase handler is attached only when
	/// Instance is first read, so purchases made earlier are not caught here.
	/// </summary>
	private GameManager()
	{
		// A purchase of the first good, the ad removal, stores the flag.
		StoreEvents.OnMarketPurchase += (good) => { if (good.ItemId == SoomlaCore.goods[0].ItemId) remove_ads(); };
	}
    
    // lazily created shared instance
    public static GameManager Instance {
        get {
           
            if (instance == null) {
                instance = new GameManager ();  
            }
            return instance;
        }
    }
	
	public void remove_ads()
	{
		// MainMenuScript and SelectionScript read this key and skip their ads when it is true.
		PlayerPrefsX.SetBool ("cts_unlock_remove_ads", true);
	}

	public void ZoomInOutModifier(GameObject pGameObject,float pTime,float pScaleValueX,float pScaleValueY,float pScaleValueZ)
	{
		// The pingPong loop makes the object scale to the target and back without end, each leg
		// taking pTime seconds.
		iTween.ScaleTo(pGameObject,iTween.Hash("x",pScaleValueX,"y",pScaleValueY,"z",pScaleValueZ,"time",pTime,"loopType",iTween.LoopType.pingPong));
	}
	
}
