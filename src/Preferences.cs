using UnityEngine;

/// <summary>
/// Lazily created singleton holding saved progress; every setter writes all keys through
/// PlayerPrefs at once.
/// </summary>
public class Preferences
{
	static Preferences _instance;

	int _score;								// points earned by the player
	int _rateUs=0;							
	int _level=1;							//current mission level
	int _levelUnlock=1;						//highest unlocked mission level
	int _levelUnlockFarm=1;

	private Preferences ()
	{
		Load ();
	}

	public static Preferences Instance {  // static properties of the preferance class called
		get {
			if (_instance == null) {
				_instance = new Preferences ();
			}
			return _instance;
		}
	}

	void Load ()			//loading preference profile
	{
		_level = PlayerPrefs.GetInt ("level", 1);
		_score = PlayerPrefs.GetInt ("score", 0);
		_rateUs = PlayerPrefs.GetInt ("rateUs", 0);
		_levelUnlock = PlayerPrefs.GetInt ("levelUnlock", 1);
		_levelUnlockFarm = PlayerPrefs.GetInt ("levelUnlockFarm", 1);
	}

	void Save ()		// saving the updates preference
	{
		PlayerPrefs.SetInt ("level", _level);
		PlayerPrefs.SetInt ("score", _score);
		PlayerPrefs.SetInt ("rateUs", _rateUs);
		PlayerPrefs.SetInt ("levelUnlock", _levelUnlock);
		PlayerPrefs.SetInt ("levelUnlockFarm", _levelUnlockFarm);
		PlayerPrefs.Save ();
	}

	/// <summary>
	/// Deletes every PlayerPrefs key, not only these five, then reloads the defaults.
	/// </summary>
	public void Reset ()	//deletion of previous saved perefernce state for a new one
	{
		PlayerPrefs.DeleteAll ();
		PlayerPrefs.Save ();
		Load ();
	}

	public int Level {		// updating mission level
		get {
			// Level is reread from PlayerPrefs on each get, so changes written elsewhere under
			// "level" are seen.
			Load ();
			return _level;
		}

		set {
			_level = value;
			Save ();
		}
	}

	public int Score {		// points earned per mission
		get { return _score; }

		set {
			_score = value;
			Save ();
		}
	}

	public int RateUs {			// stored rate-us state
		get { return _rateUs; }
		set {
			_rateUs = value;
			Save ();
		}
	}

	public int LevelUnlock {		// allowing next level once the current mission complete
		get { return _levelUnlock; }

		set {
			_levelUnlock = value;
			Save ();
		}
	}

	public int LevelUnlockFarm {
		get {
			return _levelUnlockFarm;
		}
		set {
			_levelUnlockFarm = value;
			Save ();
		}
	}

	public static void SetBool (string name, bool booleanValue) {
		// Booleans are stored as ints, 1 for true and 0 for false; nothing is saved to disk here.
		PlayerPrefs.SetInt (name, booleanValue ? 1 : 0);
	}
}
