/*
 * Runs each round of a cup-shuffling game, from setup through shuffling, picking and payout.
 * StartPlay sets difficulty for the current mode and level and readies the cups and hegdehogs. It
 * may also offer a gamble, then covers the cups. When CoverCompleteAll is called, it starts a
 * chain of Switch coroutines that swap two cups at a time, keeping the cups and hegdehogs lists in
 * the same slot order. Once switchCount reaches switchMax, ToSelect starts a per-frame Select loop
 * that raycasts taps, scores them through UnCoverCheck and ends in Win or Lose. ScoreTransfer then
 * drains getScore into point; NextLevel, Replay, Retry and Continue restart StartPlay, and the
 * status field records the current phase.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CupSystem : MonoBehaviour {
	public SoundEffectManager sound;
	/// <summary>
	/// Per-slot positions: coverMark[i] is where the cup in slot i sits while covered and
	/// shuffling, and uncoverMark[i] is where it is lifted to when opened.
	/// </summary>
	public List<Transform> coverMark;
	public List<Transform> uncoverMark;
	/// <summary>
	/// Parallel to hegdehogs, indexed by slot. Switch swaps the same two indices in both lists, so
	/// cups[i] and hegdehogs[i] always describe what is physically at slot i.
	/// </summary>
	public List<Cup> cups;
	public List<Hegdehog> hegdehogs;
	public List<GameObject> question;
	
	/// <summary>
	/// Score waiting to be paid out. Win sets it, and ScoreTransfer (or a skip in Update) moves it
	/// into point.
	/// </summary>
	public int getScore;
	public int point;
	/// <summary>
	/// Added twice to the win score unless gambleCash is positive. It is cleared on both Win and
	/// Lose, and while it is positive ToSelect does not show the help item.
	/// </summary>
	public int gamblePoint;
	public int gambleChance = 50;
	public int gambleBaseLVL = 5;
	public int gamblePerLVL = 2;
	/// <summary>
	/// Paid into cash in one step by the first ScoreTransfer pass after a win, and zeroed on Lose.
	/// </summary>
	public int gambleCash;
	/// <summary>
	/// Spent one unit per Continue and saved under the "Cash" key.
	/// </summary>
	public int cash;
	/// <summary>
	/// While true, StartPlay finishes setup but does not cover the cups.
	/// </summary>
	public bool waitForGamble;
	public GambleScript gambleScript;
	
	
	public GameMode mode;
	public SwitchStatus status;
	public int level = 1;
	/// <summary>
	/// These four ranges are drawn from on every swap in RandomSwitch. SetDifficult overwrites them
	/// each round, so the inspector values matter only where no band matches.
	/// </summary>
	public float delayMin;
	public float delayMax = 0.01f;
	public float timeMin = 1f;
	public float timeMax = 1.5f;
	/// <summary>
	/// Counts completed swaps this round. Switch keeps chaining until it reaches switchMax.
	/// </summary>
	private int switchCount;
	public int switchMax = 3;
	/// <summary>
	/// Number of hegdehogs tagged "Ball" this round and the number of answers allowed; set by
	/// SetDifficult.
	/// </summary>
	private int ballCount = 1;
	/// <summary>
	/// Number of cups in play. Only slots 0 to cupCount-1 are shuffled.
	/// </summary>
	private int cupCount = 3;
	/// <summary>
	/// Memory mode only: the Question index that the next correct pick must match. It advances on
	/// each correct pick.
	/// </summary>
	public int QuestionOrder;
	/// <summary>
	/// Each unit lets one pick not count toward answered; UnCoverCheck uses these up before
	/// counting.
	/// </summary>
	public int extraAnswer;
	
	
	/// <summary>
	/// Picks used this round, compared against answerAble to end the Select loop.
	/// </summary>
	public int answered;
	public int answerAble;
	public int correct;
	public int wrong;
	
	
	/// <summary>
	/// One-shot flag: the next tapped cup is destroyed instead of uncovered, and UnCoverCheck
	/// clears the flag afterwards.
	/// </summary>
	public bool destroyMode;
	public Vector3 destroyForce;
	
	
	public bool instanceWin;
	public GenFlyingObject flying;
	
	
	
	public AudioClip SFX_switch;
	
	public BirdScript birdScript;
	public MemoryScript memScript;
	public ShopScript shop;
	
	public SoundBackGroundManager bgmManager;
	
	public CupEffect cupEffect;
	
	/// <summary>
	/// Chance settings for the bird and for flying objects. With the defaults, the bird can appear
	/// from level 3 at 25% per round, and the flying-object chance is objBase + level × objLVL
	/// percent.
	/// </summary>
	public float bLVBird = 2f;
	public float bChcBird = 25f;
	public float objBase = 10f;
	public float objLVL = 2f;
	
	
	public Ranking rank;
	
	
	/// <summary>
	/// Base win score is (cupCount + ballCount + switchMax) × winPointMod, plus a random bonus
	/// fraction between winBonusMin and winBonusMax.
	/// </summary>
	public int winPointMod = 5;
	public float winBonusMin = 0.1f;
	public float winBonusMax = 0.3f;
	/// <summary>
	/// Pause after the last point is paid, before ScoreTransferComplete. It is reset to 1 on each
	/// win and set to 0 when the player skips.
	/// </summary>
	private float waitTimeEndGetScore = 1f;
	
	/// <summary>
	/// Set by Replay and cleared in ToSelect, so the help item stays hidden for exactly one
	/// selection phase after a replay.
	/// </summary>
	private bool isReplay;
	
	public ContinueBtn continueBtn;
	
	public bool isiPad;
    
    /// <summary>
    /// Switch is started by name with no argument, so its slot pair, delay, duration and technique
    /// are handed over through these fields. It reads them before its first yield.
    /// </summary>
    private int _a;
	private int _b;
	private float _delay;
	private float _time;
	private SwitchTechnique _tech;
	
	public HelpItemScript help;
	
	private void Awake() {
		// Registers this instance as Core.System and loads the saved point total, defaulting to
		// 3000 on first run, before the GUI shows it.
		Core.System = this;
		point = PlayerPrefs.GetInt("Point", 3000);
		Core.GUI.UpdatePoint();
	}

	// Use this for initialization
	private void Start () {
		// Registers the swap clip so Switch can later play it by name through SoundWithDelay.
		SoundEffectManager.AddClip (SFX_switch);
		
		Core.Data.LoadItem();
		PlaytomicManager.P4_4_HavePoint (point);
	}
	
	/// <summary>
	/// Each tutorial page opens at most once, because its PlayerPrefs flag is set to 1 as it opens.
	/// If any page opens this call, the round is not set up, and CloseTutorialPage later runs
	/// StartPlay again. The bird check still runs even when a tutorial has already opened this
	/// call.
	/// </summary>
	public IEnumerator StartPlay() {
		Debug.Log ("Start Play");
		
		bool isShowTutorial = false;
		
		if (level == 1) {
			if (mode == GameMode.Chase) {
				if (PlayerPrefs.GetInt("OpenTutorialPage1") == 0) {
					Debug.Log("OpenTutorialPage1");
					GameObject.Find("TutorialManager").SendMessage("OpenTutorialInGame", 1);
					PlayerPrefs.SetInt("OpenTutorialPage1", 1);
					isShowTutorial = true;
				}
			} else if (mode == GameMode.Memory) {
				if (PlayerPrefs.GetInt("OpenTutorialPage2") == 0) {
					Debug.Log("OpenTutorialPage2");
					GameObject.Find("TutorialManager").SendMessage("OpenTutorialInGame", 2);
					PlayerPrefs.SetInt("OpenTutorialPage2", 1);
					isShowTutorial = true;
				}
			}
		} else if (level == 2) {
			if (PlayerPrefs.GetInt("OpenTutorialPage3") == 0) {
				Debug.Log("OpenTutorialPage3");
				GameObject.Find("TutorialManager").SendMessage("OpenTutorialInGame", 3);
				PlayerPrefs.SetInt("OpenTutorialPage3", 1);
				isShowTutorial = true;
			}
		}
		
		// level is compared with a float threshold: with bLVBird = 2 the bird is possible from
		// level 3. It appears only when not already on screen, at bChcBird percent.
		if (level > bLVBird && birdScript.state == BirdScript.bState.OutScreen && Random.Range (0, 100) < bChcBird){
			birdScript.AddQueue(new BirdQueue("fly", 8f, false));
			if (PlayerPrefs.GetInt("OpenTutorialPage5") == 0) {
				Debug.Log("OpenTutorialPage5");
				GameObject.Find("TutorialManager").SendMessage("OpenTutorialInGame", 5);
				PlayerPrefs.SetInt("OpenTutorialPage5", 1);
				isShowTutorial = true;
			}
		}
		
		// Round setup order matters: Initialize calls SetDifficult, which sets cupCount and
		// ballCount, and PrepareCups and PrepareHegdehogs read those values.
		if (!isShowTutorial) {
			if (!gambleScript.isPlayGamble) {
				bgmManager.PlayBGMain();
				bgmManager.FadeVolumeBGMMainDown();
			}
			
			Debug.Log ("Play Game");
			Initialize ();
			PrepareCups ();
			PrepareHegdehogs ();
			
			Core.GUI.Show ("GamePlay");
			
			// Delay before the gamble check and covering. It is 3 seconds except in Memory mode,
			// where 3 balls get 3.5 s and 4 balls get 4 s, leaving more time to memorise.
			float waithere = 3;
			
			if (mode == GameMode.Memory) {
				if (ballCount == 2) {
					waithere = 3;
				} else if (ballCount == 3) {
					waithere = 3.5f;
				} else if (ballCount == 4) {
					waithere = 4;
				}
			}
			yield return new WaitForSeconds(waithere);
			
			if (!gambleScript.isPlayGamble) {
				// From gambleBaseLVL onward, a gamble can be offered every gamblePerLVL levels,
				// with a gambleChance% chance each time. With the defaults 5/2/50 this means
				// levels 5, 7, 9 and so on, at 50%. The first time at gambleBaseLVL, page 4 opens
				// and the gamble is always offered.
				if (level > gambleBaseLVL || (level == gambleBaseLVL && PlayerPrefs.GetInt("OpenTutorialPage4") != 0)) {
					int tempLVL = level - gambleBaseLVL;
					if (tempLVL % gamblePerLVL == 0 && Random.Range( 0, 100 ) < gambleChance ){
						gambleScript.GambleTime();
						bgmManager.PlayBGGamble();
						bgmManager.FadeVolumeBGMGambleUp();
						StartCoroutine( SoundEffectManager.SoundWithDelay("gambleopen2", true, 0.5f) );
						Core.GUI.Hide("Replay");
					}
				} else {
					if (PlayerPrefs.GetInt("OpenTutorialPage4") == 0 && level == gambleBaseLVL) {
						GameObject.Find("TutorialManager").SendMessage("OpenTutorialInGame", 4);
						PlayerPrefs.SetInt("OpenTutorialPage4", 1);
						
						gambleScript.GambleTime();
						bgmManager.PlayBGGamble();
						bgmManager.FadeVolumeBGMGambleUp();
						StartCoroutine( SoundEffectManager.SoundWithDelay("gambleopen2", true, 0.5f) );
						Core.GUI.Hide("Replay");
					}
				}
			}
		
			// When a gamble is waiting, covering is left to whatever ends the gamble.
			if (!waitForGamble) {
				CoverAll();
			}
		}
	}
	
	/// <summary>
	/// Runs StartPlay again. The page just shown already has its flag set, so this call moves past
	/// it to the next due page or to round setup.
	/// </summary>
	private void CloseTutorialPage() {
		Debug.Log("Close Tutorial Page");
		StartCoroutine(StartPlay());
	}
	
	/// <summary>
	/// Clears per-round counters, then loads the difficulty for the current level and mode before
	/// the gameplay UI is initialised.
	/// </summary>
	private void Initialize () {
		switchCount = 0;
		correct = 0;
		wrong = 0;
		SetDifficult();
		Core.GUI.InitializeGameplayUI();
	}
	
	/// <summary>
	/// Sets shuffle timing, cup and ball counts and swap count from hand-tuned bands per mode.
	/// Example, Chase level 5: timeMin 0.7−0.05 = 0.65, timeMax 0.85, delayMin 0.05, delayMax 0.15,
	/// switchMax 5 + 3×2 = 11. If no band matches, such as another mode or a level below 1, the
	/// previous round's values remain. Bands without Clamp calls can reach zero, for example Chase
	/// level 10 gives delayMin 0.
	/// </summary>
	private void SetDifficult () {
		

		Debug.Log ("Level "+level+" : Switch Count "+switchMax);
		QuestionOrder = 0;

		if (mode == GameMode.Chase) {
			if (level == 1) {
				timeMin = 0.9f; timeMax = 1f;
				delayMin = 0.1f; delayMax = 0.2f;
				cupCount = 3; ballCount = 1;
				switchMax = 5;
			} else if (level == 2) {
                timeMin = 0.8f; timeMax = 1f;
                delayMin = 0.1f; delayMax = 0.2f;
				cupCount = 3; ballCount = 1;
				switchMax = 6;
            } else if (level == 3) {
                timeMin = 0.7f; timeMax = 0.9f;
                delayMin = 0.1f; delayMax = 0.2f;
				cupCount = 3; ballCount = 1;
				switchMax = 8;
            } else if (level > 3 && level <= 6) {
                timeMin = 0.7f - (level * 0.01f); timeMax = 0.9f - (level * 0.01f);
                delayMin = 0.1f - (level * 0.01f); delayMax = 0.2f - (level * 0.01f);
				cupCount = 3; ballCount = 1;
				switchMax = 5 + ((level - 2) * 2);
            } else if (level > 6 && level <= 10) {
                timeMin = 0.6f - (level * 0.02f); timeMax = 0.9f - (level * 0.02f);
                delayMin = 0.1f - (level * 0.01f); delayMax = 0.2f - (level * 0.01f);
				cupCount = 3; ballCount = 1;
				switchMax = 5 + ((level - 4) * 2);
            } else if (level > 10 && level <= 15) {
                timeMin = 0.7f - (level * 0.01f); timeMax = 0.9f - (level * 0.01f);
                delayMin = 0.1f - (level * 0.005f); delayMax = 0.2f - (level * 0.005f);
				cupCount = 4; ballCount = 1;
				switchMax = 5 + ((level - 8) * 2);
            } else if (level > 15 && level <= 20) {
                timeMin = 0.6f - (level * 0.01f); timeMax = 0.8f - (level * 0.01f);
                delayMin = 0.1f - (level * 0.005f); delayMax = 0.2f - (level * 0.005f);
				cupCount = 4; ballCount = 1;
				switchMax = 5 + ((level - 13) * 2);
				timeMin = Mathf.Clamp(timeMin, 0.4f,1f);
	            timeMax = Mathf.Clamp(timeMax, 0.5f,1f);
				delayMin = Mathf.Clamp(delayMin, 0.03f,0.2f);
	            delayMax = Mathf.Clamp(delayMax, 0.05f,0.2f);
            } else if (level > 20 && level <= 25) {
                timeMin = 0.7f - (level * 0.01f); timeMax = 1f - (level * 0.01f);
                delayMin = 0.1f - (level * 0.005f); delayMax = 0.2f - (level * 0.005f);
				cupCount = 5; ballCount = 1;
				switchMax = 6 + ((level - 16) * 2);
				timeMin = Mathf.Clamp(timeMin, 0.4f,1f);
	            timeMax = Mathf.Clamp(timeMax, 0.5f,1f);
				delayMin = Mathf.Clamp(delayMin, 0.03f,0.2f);
	            delayMax = Mathf.Clamp(delayMax, 0.05f,0.2f);
            } else if (level > 25 && level <= 30) {
                timeMin = 0.6f - (level * 0.01f); timeMax = 0.9f - (level * 0.01f);
                delayMin = 0.1f - (level * 0.005f); delayMax = 0.2f - (level * 0.005f);
				cupCount = 5; ballCount = 1;
				switchMax = 7 + ((level - 20) * 2);
				timeMin = Mathf.Clamp(timeMin, 0.3f,1f);
	            timeMax = Mathf.Clamp(timeMax, 0.4f,1f);
				delayMin = Mathf.Clamp(delayMin, 0.03f,0.2f);
	            delayMax = Mathf.Clamp(delayMax, 0.05f,0.2f);
            } else if (level > 30 && level <= 40) {
                timeMin = 0.7f - (level * 0.006f); timeMax = 0.9f - (level * 0.005f);
                // Example, level 31: switchMax = 8 + 5×2 = 18. The cap at 30 is reached at level
                // 37 (8 + 11×2).
                delayMin = 0.1f - (level * 0.0025f); delayMax = 0.2f - (level * 0.0025f);
					cupCount = 5; ballCount = 2;
					switchMax = 8 + ((level - 26) * 2);
					if (switchMax > 30){
						switchMax = 30;
					}
					delayMin = Mathf.Clamp(delayMin, 0f,0.2f);
		            delayMax = Mathf.Clamp(delayMax, 0f,0.2f);
            } else if (level > 40 && level <= 50) {
                timeMin = 0.7f - (level * 0.008f); timeMax = 0.9f - (level * 0.006f);
                delayMin = 0.1f - (level * 0.0025f); delayMax = 0.2f - (level * 0.0025f);
				cupCount = 5; ballCount = 2;
				switchMax = ((level - 31) * 2);
					delayMin = Mathf.Clamp(delayMin, 0f,0.2f);
		            delayMax = Mathf.Clamp(delayMax, 0f,0.2f);
            } else if (level > 50 && level <= 55) {
                timeMin = 0.8f - (level * 0.005f); timeMax = 1f - (level * 0.005f);
                delayMin = 0.1f - (level * 0.0025f); delayMax = 0.2f - (level * 0.0025f);
				cupCount = 5; ballCount = 3;
				switchMax = ((level - 45) * 3);
				timeMin = Mathf.Clamp(timeMin, 0.4f,1f);
	            timeMax = Mathf.Clamp(timeMax, 0.5f,1f);
					delayMin = Mathf.Clamp(delayMin, 0.05f,0.2f);
		            delayMax = Mathf.Clamp(delayMax, 0.1f,0.2f);
            } else if (level > 55) {
                timeMin = 0.8f - (level * 0.007f); timeMax = 1f - (level * 0.006f);
                delayMin = 0.1f - (level * 0.0025f); delayMax = 0.2f - (level * 0.0025f);
				// Integer Random.Range excludes its upper bound, so cupCount is 4 or 5 and
				// ballCount is 1 to 3.
				cupCount = Random.Range(4,6); ballCount = Random.Range(1,4);
				switchMax = ((level - 50) * 2);
				timeMin = Mathf.Clamp(timeMin, 0.4f,1f);
	            timeMax = Mathf.Clamp(timeMax, 0.5f,1f);
					delayMin = Mathf.Clamp(delayMin, 0.01f,0.2f);
		            delayMax = Mathf.Clamp(delayMax, 0.05f,0.2f);
            }
		} else if (mode == GameMode.Advance) {
			if (level == 1) {
                timeMin = 0.7f; timeMax = 0.9f;
                delayMin = 0.1f; delayMax = 0.2f;
				cupCount = 4; ballCount = 2;
				switchMax = 6;
            } else if (level == 2) {
                timeMin = 0.6f; timeMax = 0.8f;
                delayMin = 0.1f; delayMax = 0.2f;
				cupCount = 4; ballCount = 2;
				switchMax = 8;
            } else if (level == 3) {
                timeMin = 0.5f; timeMax = 0.8f;
                delayMin = 0.1f; delayMax = 0.2f;
				cupCount = 4; ballCount = 2;
				switchMax = 10;
            } else if (level > 3 && level <= 6) {
                timeMin = 0.6f - (level * 0.03f); timeMax = 0.8f - (level * 0.03f);
                delayMin = 0.1f - (level * 0.01f); delayMax = 0.2f - (level * 0.01f);
				cupCount = 4; ballCount = 2;
				switchMax = 5 + (level * 2);
            } else if (level > 6 && level <= 10) {
                timeMin = 0.6f - (level * 0.01f); timeMax = 0.8f - (level * 0.02f);
                delayMin = 0.1f - (level * 0.01f); delayMax = 0.2f - (level * 0.01f);
				cupCount = 5; ballCount = 2;
				switchMax = 10 + ((level - 6) * 2);
			} else if (level > 10 && level <= 15) {
                timeMin = 0.6f - (level * 0.02f); timeMax = 0.8f - (level * 0.03f);
                delayMin = 0.1f - (level * 0.01f); delayMax = 0.2f - (level * 0.01f);
				cupCount = 5; ballCount = 2;
				switchMax = 12 + ((level - 10) * 3);
				timeMin = Mathf.Clamp(timeMin, 0.25f,1f);
	            timeMax = Mathf.Clamp(timeMax, 0.4f,1f);
				delayMin = Mathf.Clamp(delayMin, 0.03f,0.2f);
	            delayMax = Mathf.Clamp(delayMax, 0.05f,0.2f);
            } else if (level > 15 && level <= 20) {
                timeMin = 0.6f - (level * 0.01f); timeMax = 0.8f - (level * 0.01f);
                delayMin = 0.1f - (level * 0.005f); delayMax = 0.2f - (level * 0.005f);
				cupCount = 5; ballCount = 3;
				switchMax = 8 + ((level - 15) * 3);
				timeMin = Mathf.Clamp(timeMin, 0.3f,1f);
	            timeMax = Mathf.Clamp(timeMax, 0.4f,1f);
				delayMin = Mathf.Clamp(delayMin, 0.03f,0.2f);
	            delayMax = Mathf.Clamp(delayMax, 0.05f,0.2f);
            } else if (level > 20 && level <= 25) {
                timeMin = 0.6f - (level * 0.02f); timeMax = 0.8f - (level * 0.02f);
                delayMin = 0.1f - (level * 0.005f); delayMax = 0.2f - (level * 0.005f);
				cupCount = 5; ballCount = 3;
				switchMax = 8 + ((level - 20) * 4);
				timeMin = Mathf.Clamp(timeMin, 0.3f,1f);
	            timeMax = Mathf.Clamp(timeMax, 0.4f,1f);
				delayMin = Mathf.Clamp(delayMin, 0.03f,0.2f);
	            delayMax = Mathf.Clamp(delayMax, 0.05f,0.2f);
            } else if (level > 25 && level <= 30) {
                timeMin = 0.6f - (level * 0.02f); timeMax = 0.8f - (level * 0.02f);
                delayMin = 0.1f - (level * 0.01f); delayMax = 0.2f - (level * 0.01f);
				cupCount = 5; ballCount = 4;
				switchMax = 6 + ((level-24) * 6);
				timeMin = Mathf.Clamp(timeMin, 0.3f,1f);
	            timeMax = Mathf.Clamp(timeMax, 0.4f,1f);
				delayMin = Mathf.Clamp(delayMin, 0.005f,0.2f);
	            delayMax = Mathf.Clamp(delayMax, 0.01f,0.2f);
            } else if (level > 30) {
                timeMin = 0.7f - (level * 0.01f); timeMax = 0.9f - (level * 0.01f);
                delayMin = 0.1f - (level * 0.005f); delayMax = 0.2f - (level * 0.005f);
				// ballCount is 2, 3 or 4, since the upper bound is exclusive.
				cupCount = 5; ballCount = Random.Range(2, 5);
				switchMax = ((level - 20) * 2);
				timeMin = Mathf.Clamp(timeMin, 0.3f,1f);
	            timeMax = Mathf.Clamp(timeMax, 0.4f,1f);
				delayMin = Mathf.Clamp(delayMin, 0.005f,0.2f);
	            delayMax = Mathf.Clamp(delayMax, 0.01f,0.2f);
            }
		} else if (mode == GameMode.Memory) {
			if (level == 1) {
                timeMin = 0.9f; timeMax = 1f;
                delayMin = 0.1f; delayMax = 0.2f;
				cupCount = 2; ballCount = 2;
				switchMax = 5;
            } else if (level == 2) {
                timeMin = 0.5f; timeMax = 0.8f;
                delayMin = 0.1f; delayMax = 0.2f;
				cupCount = 2; ballCount = 2;
				switchMax = 10;
            } else if (level == 3) {
                timeMin = 0.9f; timeMax = 1f;
                delayMin = 0.1f; delayMax = 0.2f;
				cupCount = 3; ballCount = 2;
				switchMax = 8;
            } else if (level > 3 && level <= 5) {
                timeMin = 0.7f - (level * 0.01f); timeMax = 0.9f - (level * 0.01f);
                delayMin = 0.1f - (level * 0.01f); delayMax = 0.2f - (level * 0.01f);
				cupCount = 3; ballCount = 2;
				switchMax = 6 + (level);
            } else if (level > 5 && level <= 9) {
                timeMin = 0.6f; timeMax = 0.8f;
                delayMin = 0.1f - (level * 0.01f); delayMax = 0.2f - (level * 0.01f);
				cupCount = 3; ballCount = 2;
				switchMax = 3 + (level * 2);
			} else if (level == 10) {
                timeMin = 0.5f; timeMax = 0.7f;
                delayMin = 0.1f - (level * 0.01f); delayMax = 0.2f - (level * 0.01f);
				cupCount = 3; ballCount = 2;
				switchMax = 20;
			} else if (level == 11) {
                timeMin = 0.8f; timeMax = 1f;
                delayMin = 0.1f - (level * 0.01f); delayMax = 0.2f - (level * 0.01f);
				cupCount = 4; ballCount = 2;
				switchMax = 10;
            } else if (level == 12) {
                timeMin = 0.8f; timeMax = 0.9f;
                delayMin = 0.1f - (level * 0.01f); delayMax = 0.2f - (level * 0.01f);
				cupCount = 4; ballCount = 2;
				switchMax = 13;
            } else if (level >= 13 && level <= 18) {
                timeMin = 0.8f - (level * 0.02f); timeMax = 0.9f - (level * 0.02f);
                delayMin = 0.1f - (level * 0.0075f); delayMax = 0.2f - (level * 0.0075f);
				cupCount = 4; ballCount = 2;
				switchMax = 10 + ((level - 11) * 2);
            } else if (level > 18 && level <= 21) {
                timeMin = 0.8f - (level * 0.005f); timeMax = 0.9f - (level * 0.005f);
                delayMin = 0.1f - (level * 0.005f); delayMax = 0.2f - (level * 0.005f);
				cupCount = 5; ballCount = 2;
				// Example, level 19: (19−11) + (19−17)×2 = 8 + 4 = 12 swaps.
				switchMax = (level - 11) + ((level - 17) * 2);
            } else if (level > 21 && level <= 27) {
                timeMin = 0.7f - (level * 0.01f); timeMax = 0.9f - (level * 0.01f);
                delayMin = 0.1f - (level * 0.0075f); delayMax = 0.2f - (level * 0.0075f);
				cupCount = 5; ballCount = 2;
				switchMax = 10 + ((level - 18) * 2);
				timeMin = Mathf.Clamp(timeMin, 0.35f,1f);
	            timeMax = Mathf.Clamp(timeMax, 0.5f,1f);
				delayMin = Mathf.Clamp(delayMin, 0.05f,0.2f);
	            delayMax = Mathf.Clamp(delayMax, 0.1f,0.2f);
            } else if (level > 27 && level <= 31) {
                timeMin = 0.9f - (level * 0.01f); timeMax = 1f - (level * 0.01f);
                delayMin = 0.1f - (level * 0.0075f); delayMax = 0.2f - (level * 0.0075f);
				cupCount = 3; ballCount = 3;
				switchMax = 8 + (level - 23);
            } else if (level > 31 && level <= 35) {
                timeMin = 0.8f - (level * 0.01f); timeMax = 1f - (level * 0.01f);
                delayMin = 0.1f - (level * 0.0075f); delayMax = 0.2f - (level * 0.0075f);
				cupCount = 3; ballCount = 3;
				switchMax = 10 + (level - 25);
				timeMin = Mathf.Clamp(timeMin, 0.35f,1f);
	            timeMax = Mathf.Clamp(timeMax, 0.5f,1f);
				delayMin = Mathf.Clamp(delayMin, 0.05f,0.2f);
	            delayMax = Mathf.Clamp(delayMax, 0.1f,0.2f);
            } else if (level > 35 && level <= 38) {
                timeMin = 0.8f - (level * 0.008f); timeMax = 1f - (level * 0.008f);
                delayMin = 0.1f - (level * 0.0075f); delayMax = 0.2f - (level * 0.0075f);
				cupCount = 4; ballCount = 3;
				switchMax = 10 + (level - 33);
            } else if (level > 38 && level <= 45) {
                timeMin = 0.8f - (level * 0.01f); timeMax = 1f - (level * 0.01f);
                delayMin = 0.1f - (level * 0.0075f); delayMax = 0.2f - (level * 0.0075f);
				cupCount = 4; ballCount = 3;
				switchMax = 10 + ((level - 35) * 2);
					timeMin = Mathf.Clamp(timeMin, 0.4f,1f);
		            timeMax = Mathf.Clamp(timeMax, 0.6f,1f);
				delayMin = Mathf.Clamp(delayMin, 0.05f,0.2f);
	            delayMax = Mathf.Clamp(delayMax, 0.1f,0.2f);
            } else if (level > 45 && level <= 48) {
                timeMin = 0.9f - (level * 0.004f); timeMax = 1f - (level * 0.004f);
                delayMin = 0.1f - (level * 0.005f); delayMax = 0.2f - (level * 0.005f);
				cupCount = 5; ballCount = 3;
				switchMax = 10 + ((level - 45) * 2);
            } else if (level > 48 && level <= 55) {
                timeMin = 0.9f - (level * 0.005f); timeMax = 1f - (level * 0.005f);
                delayMin = 0.1f - (level * 0.0075f); delayMax = 0.2f - (level * 0.0075f);
				cupCount = 5; ballCount = 3;
				switchMax = 10 + ((level - 46) * 2);
				timeMin = Mathf.Clamp(timeMin, 0.35f,1f);
	            timeMax = Mathf.Clamp(timeMax, 0.6f,1f);
				delayMin = Mathf.Clamp(delayMin, 0.05f,0.2f);
	            delayMax = Mathf.Clamp(delayMax, 0.1f,0.2f);
            } else if (level > 55 && level <= 60) {
                timeMin = 0.8f - (level * 0.006f); timeMax = 1f - (level * 0.006f);
                delayMin = 0.1f - (level * 0.0075f); delayMax = 0.2f - (level * 0.0075f);
				cupCount = 5; ballCount = 3;
				switchMax = 10 + (level - 50);
				timeMin = Mathf.Clamp(timeMin, 0.35f,1f);
	            timeMax = Mathf.Clamp(timeMax, 0.5f,1f);
				delayMin = Mathf.Clamp(delayMin, 0.05f,0.2f);
	            delayMax = Mathf.Clamp(delayMax, 0.1f,0.2f);
            } else if (level > 60 && level <= 65) {
                timeMin = 0.8f - (level * 0.002f); timeMax = 1f - (level * 0.002f);
                delayMin = 0.1f - (level * 0.0075f); delayMax = 0.2f - (level * 0.0075f);
				cupCount = 4; ballCount = 4;
				switchMax = 7 + (level - 60);
            } else if (level > 65 && level <= 70) {
                timeMin = 0.8f - (level * 0.003f); timeMax = 1f - (level * 0.003f);
                delayMin = 0.1f - (level * 0.0075f); delayMax = 0.2f - (level * 0.0075f);
				cupCount = 4; ballCount = 4;
				switchMax = 10 + ((level - 64) * 2);
            } else if (level > 70 && level <= 75) {
                timeMin = 0.8f - (level * 0.004f); timeMax = 1f - (level * 0.004f);
                delayMin = 0.1f - (level * 0.0075f); delayMax = 0.2f - (level * 0.0075f);
				cupCount = 4; ballCount = 4;
				switchMax = (level - 67) * 3;
				timeMin = Mathf.Clamp(timeMin, 0.35f,1f);
	            timeMax = Mathf.Clamp(timeMax, 0.5f,1f);
				delayMin = Mathf.Clamp(delayMin, 0.05f,0.2f);
	            delayMax = Mathf.Clamp(delayMax, 0.1f,0.2f);
            } else if (level > 75 && level <= 80) {
                timeMin = 0.8f - (level * 0.001f); timeMax = 1f - (level * 0.001f);
                delayMin = 0.1f - (level * 0.007f); delayMax = 0.2f - (level * 0.007f);
				cupCount = 5; ballCount = 4;
				switchMax = 3+((level - 75) * 3);
            } else if (level > 80 && level <= 85) {
                timeMin = 0.8f - (level * 0.002f); timeMax = 1f - (level * 0.002f);
                delayMin = 0.1f - (level * 0.005f); delayMax = 0.2f - (level * 0.005f);
				cupCount = 5; ballCount = 4;
				switchMax = 10+((level - 78) * 2);
            } else if (level > 85 && level <= 90) {
                timeMin = 0.8f - (level * 0.004f); timeMax = 1f - (level * 0.003f);
                delayMin = 0.1f - (level * 0.005f); delayMax = 0.2f - (level * 0.005f);
				cupCount = 5; ballCount = 4;
				switchMax = ((level - 78) * 2);
				timeMin = Mathf.Clamp(timeMin, 0.35f,1f);
	            timeMax = Mathf.Clamp(timeMax, 0.5f,1f);
				delayMin = Mathf.Clamp(delayMin, 0.05f,0.2f);
	            delayMax = Mathf.Clamp(delayMax, 0.1f,0.2f);
            } else if (level > 90) {
                timeMin = 0.8f - (level * 0.005f); timeMax = 1f - (level * 0.005f);
                delayMin = 0.1f - (level * 0.005f); delayMax = 0.2f - (level * 0.005f);
				// Both values are 3 or 4, and ballCount is capped at cupCount so there are never
				// more balls than cups in play.
				cupCount = Random.Range(3,5); ballCount = Random.Range(3,5);
					if (ballCount > cupCount){
						ballCount = cupCount;
					}
				switchMax = ((level - 80) * 2);
				timeMin = Mathf.Clamp(timeMin, 0.35f,1f);
	            timeMax = Mathf.Clamp(timeMax, 0.5f,1f);
					delayMin = Mathf.Clamp(delayMin, 0.005f,0.2f);
		            delayMax = Mathf.Clamp(delayMax, 0.01f,0.2f);
            }
		}
	}
	
	/// <summary>
	/// The first cupCount slots are switched on and the rest switched off. Each cup is also
	/// re-linked to the hegdehog now in its slot, since the previous round's swaps moved list
	/// entries. hegdehogs and coverMark need at least cups.Count entries.
	/// </summary>
	private void PrepareCups () {
		for (int i = 0; i < cups.Count; i++) {
			cups[i].index = i;
			cups[i].hegdehog = hegdehogs[i];
			cups[i].coverMark = coverMark[i];
			if (i < cupCount) {
				cups[i].SetUse();
				cupEffect.OnPlay(cups[i].GetComponentInChildren<ParticleSystem>(), true);
			} else {
				cups[i].SetUnuse();
				cupEffect.OnPlay(cups[i].GetComponentInChildren<ParticleSystem>(), false);
			}
		}
	}
	
	/// <summary>
	/// Changes how many hegdehogs carry the "Ball" tag to match ballCount. Surplus is removed by
	/// retagging the highest-index "Ball" once per extra ball. Shortfall is filled from the
	/// lowest-index "UnuseBall" entries, lifting each one's cup through AddBall. Example: 2 balls
	/// counted, ballCount 1 → the last "Ball" in the list becomes "UnuseBall".
	/// </summary>
	private void PrepareHegdehogs () {
		int currentBall = UsedHegdehogsCount ();
		Debug.Log("ballCount " + ballCount);
		if (currentBall > ballCount) {
			int num = currentBall - ballCount;

			for (int i = 0; i < num; i++) {
				for (int j = hegdehogs.Count - 1; j >= 0 ; j--) {
					if (hegdehogs[j].tag == "Ball") {
						hegdehogs[j].tag = "UnuseBall";
						break;
					}
				}
			}
		} else if (currentBall < ballCount) {
			int num = ballCount - currentBall;

			for (int j = 0; j < hegdehogs.Count; j++) {
				if (num > 0) {
					if (hegdehogs[j].tag == "UnuseBall") {
						AddBall(j);
						hegdehogs[j].tag = "Ball";
						num--;
					}
				}
			}
		}
		
		
		SetHegdehogsColor();
		IdleHegdehogs();
	}
	
	private void IdleHegdehogs () {
		for (int i = 0; i < hegdehogs.Count; i++) {
			if (hegdehogs[i].tag == "Ball") {
				hegdehogs[i].ToIdle();
			}
		}
	}
	
	/// <summary>
	/// Counts "Ball" tags only in the first cupCount slots, so hegdehogs must have at least
	/// cupCount entries.
	/// </summary>
	public int UsedHegdehogsCount () {
		int num = 0;
		for (int i = 0; i < cupCount; i++) {
			if (hegdehogs[i].tag == "Ball") {
				num++;
			}
		}

		return num;
	}
	
	/// <summary>
	/// Detaches every hegdehog from its parent and shows or scales in only the tagged balls. In
	/// Memory mode it also shows one standby plate per ball, in order, so memScript.plates needs at
	/// least as many entries as balls.
	/// </summary>
	private void SetHegdehogsColor () {
		int on = 0;
		for (int i = 0; i < hegdehogs.Count; i++) {
			Hegdehog hege = hegdehogs[i].GetComponent<Hegdehog>();
			hege.transform.parent = null;
			if (hegdehogs[i].tag == "Ball") {
				hege.body.renderer.enabled = true;
                hege.face.renderer.enabled = true;

				iTween.ScaleTo(hege.gameObject, iTween.Hash("scale", Vector3.one * 0.03f , "time", 0.5f, "easetype", iTween.EaseType.easeOutBack));
				
				if (mode != GameMode.Memory) {
					hegdehogs[i].Question = -1;
				}
				hegdehogs[i].plate.Hide();
				
				if (mode == GameMode.Memory) {
					memScript.plates[on].Change ("standby");
					memScript.plates[on].Show ();
					on++;
					hegdehogs[i].plate.Show ();
				}
				
			} else {
				hege.body.renderer.enabled = false;
                hege.face.renderer.enabled = false;
				hege.plate.Hide();
			}
		}
		
		if (mode != GameMode.Memory) {
			return;
		}
		
		// Memory mode gives each ball a unique Question from 0 to usedBall−1. An in-range,
		// unclaimed value is kept. Otherwise the ball takes the lowest free index and its pet
		// texture is updated. Example: usedBall 2 with Questions 1 and 1 → the first keeps 1 and
		// the second gets 0.
		int usedBall = UsedHegdehogsCount ();
		bool[] questionUsed = new bool[usedBall];
		for (int i = 0; i < hegdehogs.Count; i++) {
			if (hegdehogs[i].tag != "Ball") {
				hegdehogs[i].Question = -1;
			} else {
				int q = hegdehogs[i].Question;
				if (q > questionUsed.Length - 1) {
					q = -1;
				}
				if (q == -1) {
					for (int k = 0; k < questionUsed.Length; k++) {
						if (!questionUsed[k]) {
							questionUsed[k] = true;
							hegdehogs[i].Question = k;
							Debug.Log ("J " + k);
							memScript.SetTexturePet(k, (hegdehogs[i].GetComponentInChildren<Renderer>()));
							break;
						}
					}
				} else if (questionUsed[q]) {
					for (int k = 0; k < questionUsed.Length; k++) {
						if (!questionUsed[k]) {
							questionUsed[k] = true;
							hegdehogs[i].Question = k;
							Debug.Log ("J " + k);
							memScript.SetTexturePet(k, (hegdehogs[i].GetComponentInChildren<Renderer>()));
							break;
						}
					}
				} else {
					questionUsed[q] = true;
					hegdehogs[i].Question = q;
				}
			}
		}
	}
	
	/// <summary>
	/// Marks the Cover phase and covers every cup, including unused ones. The Replay button appears
	/// only after 2 seconds.
	/// </summary>
	public void CoverAll () {
		LunarAdmob.HideBanner();
		
		Debug.Log ("CoverAll");
		status = SwitchStatus.Cover;
		for (int i = 0; i < cups.Count; i++) {
			cups[i].Cover();
		}
		if (mode == GameMode.Memory) {
			Core.GUI.Show("Questions");
		}
		
		StartCoroutine(ShowReplayButtonWithDelay(2f));
	}
	
	/// <summary>
	/// Rolls for flying objects, slides the rig and then starts shuffling. Example, Chase level 10:
	/// amount = 1 + (int)(10 × r × 0.1) with r in [0.5, 1), which is capped at 1, and chance = 10 +
	/// 10×2 = 30%. Example, Chase level 40: amount is capped at 2 and chance = 10 + 15×2×2 = 70%.
	/// Every chance is capped at 80%.
	/// </summary>
	public IEnumerator CoverCompleteAll () {
		int amount = 0;
		int chance = 0;
		
		if (mode == GameMode.Chase) {
			if (level <= 5) {
				amount = 0; chance = 0;
			} else if (level > 5 && level <= 30) {
				amount = 1 + ((int)(level * Random.Range(0.5f, 1f) * 0.1f));
				chance = (int) (objBase + level * objLVL);
				if (amount > 1){ amount = 1; }
			} else if (level > 30 && level <= 50) {
				amount = 1 + ((int)((level - 25) * 2 * Random.Range(0.5f, 1f) * 0.1f));
				chance = (int) (objBase + (level - 25) * 2 * objLVL);
				if (amount > 2){ amount = 2; }
			} else if (level > 50) {
				amount = 1 + ((int)((level - 45) * 2 * Random.Range(0.5f, 1f) * 0.1f));
				chance = (int) (objBase + (level - 45) * 2 * objLVL);
			}
		} else if (mode == GameMode.Advance) {
			amount = 1 + ((int)(level * Random.Range(0.5f, 1f) * 0.1f));
			chance = (int) (objBase + level * objLVL);
		} else if (mode == GameMode.Memory) {
			if (level < 90) {
				amount = 0; chance = 0;
			} else {
				amount = 1 + ((int)((level - 80) * Random.Range(0.5f, 1f) * 0.1f));
				chance = (int) (objBase + (level - 80) * objLVL);
			}
		}
		chance = Mathf.Clamp(chance, 0, 80);
		
		// Each attempt rolls on its own, and spawns are staggered 0.1 s apart.
		for (int i = 0; i < amount; i++) {
			if (Random.Range(0, 100) < chance) {
				StartCoroutine(flying.GenWithDelay(0.1f + (0.1f * i)));
			}
		}
		
		float time = 0.25f;
		float delay = 0.1f;
		
		// Shifts this object along x by a quarter unit per slot below five: 3 cups → 0.5, 5 cups →
		// 0. The status changes to Switch only after the move's delay plus duration.
		iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3((5 - cupCount) * 0.25f,0,0), "time", time,  "delay", delay, "easetype", iTween.EaseType.easeInOutExpo) );
		yield return new WaitForSeconds( time + delay );
		status = SwitchStatus.Switch;
		RandomSwitch();
	}
	
	private void EventGamble () {
		int chc = 10;
		if (Random.Range(0, 100) < chc) {
			
		}
	}
	
	/// <summary>
	/// Picks two distinct slots evenly. b is drawn from cupCount−1 values and stepped past a.
	/// Example, cupCount 3 and a = 1: b draws 0 or 1, and 1 becomes 2, so b is 0 or 2. Needs
	/// cupCount of at least 2. With more than two cups, roughly 20% of swaps are Swirl, 20% Circle
	/// and the rest Normal.
	/// </summary>
	private void RandomSwitch () {
		int a = Random.Range(0, cupCount);
		int b = Random.Range(0, cupCount - 1);
		if (b >= a) {
			b++;
		}

		float d = Random.Range(delayMin, delayMax);
		float t = Random.Range(timeMin , timeMax);

		SwitchTechnique tech = SwitchTechnique.Normal;
		if (cupCount > 2) {
			float rand = Random.Range(0f, 1f);
			if (rand > 0.8) {
				tech = SwitchTechnique.Swirl;
			} else if (rand > 0.6) {
				tech = SwitchTechnique.Circle;
			}
		}
		
		_a = a;
        _b = b;
        _delay = d;
        _time = t;
        _tech = tech;
		

		StartCoroutine("Switch");
	}
	
	/// <summary>
	/// Copies the handed-over fields at once, because RandomSwitch or a follow-up may overwrite
	/// them for the next swap. Both cups follow arched paths bowed in opposite z directions, so
	/// they pass each other instead of colliding.
	/// </summary>
	private IEnumerator Switch () {
        int a = _a;
        int b = _b;
        float delay = _delay;
        float time = _time;
        SwitchTechnique tech = _tech;

		Vector3 cupOffset = new Vector3(0f, 0.23f, 0.02f);
		iTween.EaseType easetype = iTween.EaseType.easeInOutCubic;
		
		Vector3 positionA = coverMark[a].position + cupOffset;
        Vector3 positionB = coverMark[b].position + cupOffset;
        Vector3[] pathA = MakePath(positionA, positionB, 1);
        Vector3[] pathB = MakePath(positionB, positionA, -1);
		

		
		iTween.MoveTo(cups[a].gameObject, iTween.Hash("path", pathA, "delay", delay, "time", time, "easetype", easetype));
		iTween.MoveTo(cups[b].gameObject, iTween.Hash("path", pathB, "delay", delay, "time", time, "easetype", easetype));

		// iTween takes the Transform's rotation here, so both cups end up facing like
		// coverMark[0].
		iTween.RotateTo(cups[a].gameObject, iTween.Hash("rotation", coverMark[0], "time", time, "delay", delay, "easetype", easetype));
		iTween.RotateTo(cups[b].gameObject, iTween.Hash("rotation", coverMark[0], "time", time, "delay", delay, "easetype", easetype));
		
		// The swap sound plays a quarter of the way into the move.
		StartCoroutine(SoundEffectManager.SoundWithDelay(SFX_switch.name, true, delay + (time * 0.25f)) );
			
		yield return new WaitForSeconds(time);
		// Swapping both lists keeps slot i pointing at the cup and hegdehog now standing there.
		// ToSelect and UnCoverCheck depend on this alignment.
		Cup tmpCup = cups[a];
        cups[a] = cups[b];
        cups[b] = tmpCup;
		
        Hegdehog tmpH = hegdehogs[a];
        hegdehogs[a] = hegdehogs[b];
        hegdehogs[b] = tmpH;
		
        switchCount++;
		// Every swap, including follow-ups, counts toward switchMax. If the limit is hit, a
		// pending Circle or Swirl follow-up is dropped.
		if (switchCount < switchMax) {
			if (tech == SwitchTechnique.Normal) {
				RandomSwitch();
			} else if (tech == SwitchTechnique.Circle) {
				delay = Random.Range(delayMin, delayMax);
				_a = a;
	            _b = b;
	            _delay = delay;
	            _time = time;
	            _tech = SwitchTechnique.Normal;
				StartCoroutine("Switch");
			} else if (tech == SwitchTechnique.Swirl) {
				// Swirl follows with an adjacent pair next to the swap just done. Example,
				// cupCount 5: a=1, b=3 → slots 3 and 2; a=1, b=4 → slots 3 and 2; a=3, b=1 → slots
				// 1 and 2; a=3, b=0 → slots 1 and 2. Indices stay in range because Swirl is only
				// chosen with more than two cups.
				if (b > a) {
					if (b < cupCount - 1) {
						b = a + 1;
					    a = b + 1;
					} else {
						a = b - 1;
						b = a - 1;
					}
				} else {
					if (b > 0) {
						b = a - 1;
						a = b - 1;
					} else {
						a = b + 1;
						b = a + 1;
					}
				}
				delay = Random.Range(delayMin, delayMax);
				_a = a;
	            _b = b;
	            _delay = delay;
	            _time = time;
	            _tech = SwitchTechnique.Normal;
				StartCoroutine("Switch");
			}
		} else {
			ToSelect();
		}
	}
	
	private enum SwitchTechnique {
		Normal, Circle, Swirl
	}
	
	/// <summary>
	/// Builds a seven-point path. The points step a quarter of the way at a time from A to B and
	/// are pushed along z by direction × distance × 0.30 to 0.40. Example: slots 1 unit apart reach
	/// a 0.4 offset at the midpoint. Passing −1 for the partner cup mirrors the arc.
	/// </summary>
	private Vector3[] MakePath(Vector3 positionA, Vector3 positionB, float direction) {
		Vector3 d = positionB - positionA;
		Vector3 h = new Vector3(0, 0, direction * Vector3.Distance(positionA, positionB));
		return new Vector3[] {
			positionA,
			positionA + d * 0/4f + h * 0.30f,
			positionA + d * 1/4f + h * 0.35f,
			positionA + d * 2/4f + h * 0.40f,
			positionA + d * 3/4f + h * 0.35f,
			positionA + d * 4/4f + h * 0.30f,
			positionB
		};
	}
	
	/// <summary>
	/// Opens the picking phase. One pick is allowed per ball, and the help item is skipped while
	/// gamble points are held or right after a replay. Cup indices and marks are re-synced to their
	/// slots, since shuffling reordered the cups list.
	/// </summary>
	private void ToSelect () {
		LunarAdmob.ShowBanner();
		
		status = SwitchStatus.Select;
		
		if (gamblePoint <= 0 && !isReplay) {
			Core.GUI.Show("HelpItem");
		}
		isReplay = false;
		if (mode == GameMode.Memory) {
			help.MemoryMode();
		} else {
			help.OtherMode();
		}
		
		answerAble = ballCount;
		answered = 0;
		extraAnswer = 0;
		if (mode == GameMode.Memory) {
			memScript.plates[QuestionOrder].Question ();
		}

		for ( int i = 0 ; i < cups.Count ; i++ ) {
			cups[i].index = i;
			cups[i].coverMark = coverMark[i];
			cups[i].uncoverMark = uncoverMark[i];
		}
		
		StartCoroutine(Select());
	}
	
	/// <summary>
	/// Checks at most one tap per frame, then restarts itself as a new coroutine until the round is
	/// decided. Only colliders tagged "Cup" count.
	/// </summary>
	private IEnumerator Select() {
		if (Input.GetMouseButtonDown (0)) {
			RaycastHit hit;
			Ray ray = Camera.mainCamera.ScreenPointToRay(Input.mousePosition);
			if (Physics.Raycast(ray, out hit)) {
				if (hit.collider.tag == "Cup") {
					if (destroyMode) {
						StartCoroutine( SoundEffectManager.SoundWithDelay("cupdestroy", false, 0.1f) );
						hit.collider.SendMessage ("Destroy");
						UnCoverCheck (hit.collider.GetComponent<Cup>());
						// UnCoverCheck adds one to answered even in destroy mode, so this keeps a
						// destroyed cup from using up a pick. A ball under it still counts as
						// correct.
						answered--;
					} else {
						if (answered < answerAble ) {
							hit.collider.SendMessage("Uncover");
							UnCoverCheck (hit.collider.GetComponent<Cup>());
						}
					}
				}
			}
		}
		
		yield return null;
		bool selectedComplete = false;
		// The round ends when all picks are used or every ball is found. A wrong pick outside
		// destroy mode uses up all picks at once.
		if (answered >= answerAble || correct == ballCount) {
			selectedComplete = true;
		}
		
		if (selectedComplete) {
			Core.GUI.Hide("Replay");
			// Gives the uncover animations 1.5 s before the result shows.
			yield return new WaitForSeconds(1.5f);
			
			bool win = false;
			// Quiz mode counts every finished round as a win.
			if (mode == GameMode.Quiz) {
				win = true;
			} else if (correct == ballCount) {
				win = true;
			} 
			
			if (win) {
				Win();
				if (mode == GameMode.Chase) {
					PlaytomicManager.P3_8_2_LvWinNormalMode(level);
				} else if (mode == GameMode.Advance) {
					PlaytomicManager.P3_8_4_LvWinAdvanceMode(level);
				} else if (mode == GameMode.Memory) {
					PlaytomicManager.P3_8_6_LvWinMemoryMode(level);
				}
			} else {
				if (mode == GameMode.Chase) {
					PlaytomicManager.P3_8_1_LvLoseNormalMode(level);
				} else if (mode == GameMode.Advance) {
					PlaytomicManager.P3_8_3_LvLoseAdvanceMode(level);
				} else if (mode == GameMode.Memory) {
					PlaytomicManager.P3_8_5_LvLoseMemoryMode(level);
				}
				StartCoroutine(Lose());
			}
			Core.GUI.Hide("HelpItem");
		} else {
			if (mode == GameMode.Memory) {
				memScript.plates[QuestionOrder].Question ();
			}
			StartCoroutine(Select());
		}
	}
	
	/// <summary>
	/// Example score, cupCount 3, ballCount 1, switchMax 5, winPointMod 5: 9×5 = 45. The bonus adds
	/// (int)(45 × 0.1–0.3 × mod), so the total is 49 to 58 with mod 1. Memory mode multiplies the
	/// bonus by 1.8 and Advance by 1.5.
	/// </summary>
	private void Win () {
		sound.PlayWinSound();
		

		bgmManager.FadeVolumeBGMGambleDown();
		bgmManager.FadeVolumeBGMMainUp(3f);
		StartCoroutine( SoundEffectManager.SoundWithDelay("score", true, 1.5f) );
		
		foreach (PlateMemoryScript plate in memScript.plates) {
			plate.Hide ();
		}
		
		status = SwitchStatus.Win;
		
		float mod = 1f;
		if (mode == GameMode.Memory) {
			mod = 1.8f;
		} else if (mode == GameMode.Advance) {
			mod = 1.5f;
		}
		
		getScore = (cupCount + ballCount + switchMax) * winPointMod;
		getScore += (int) (getScore * Random.Range(winBonusMin, winBonusMax) * mod);
		
		// Gamble points pay double only when no gamble cash was won.
		if (gambleCash > 0) {
		} else {
			getScore += gamblePoint * 2;
		}
		
		gamblePoint = 0;
	
		// The key includes the mode's enum name, so each mode keeps its own saved level and best
		// level.
		PlayerPrefs.SetInt ("level" + mode, level + 1);
	
		if (mode == GameMode.Chase) {
			PlaytomicManager.P4_1_2_StageNormalMode(level + 1);
		} else if (mode == GameMode.Advance) {
			PlaytomicManager.P4_2_2_StageAdvanceMode(level + 1);
		} else if (mode == GameMode.Memory) {
			PlaytomicManager.P4_3_2_StageMemoryMode(level + 1);
		}
		
		
		if (PlayerPrefs.GetInt ("levelBest"+mode) < PlayerPrefs.GetInt ("level"+mode)) {
			PlayerPrefs.SetInt ("levelBest"+mode, PlayerPrefs.GetInt ("level"+mode));
			
			if (mode == GameMode.Chase) {
				PlaytomicManager.P4_1_1_BestStageNormalMode(level + 1);
			} else if (mode == GameMode.Advance) {
				PlaytomicManager.P4_2_1_BestStageAdvanceMode(level + 1);
			} else if (mode == GameMode.Memory) {
				PlaytomicManager.P4_3_1_BestStageMemoryMode(level + 1);
			}
		}
		
		Core.GUI.Show ("Win");
		// Lets a tap during the payout skip it, through Update and ScoreTransfer.
		winUiActive = true;
		waitTimeEndGetScore = 1f;
		if (gambleScript.isPlayGamble) {
			gambleScript.isPlayGamble = false;
		}
	}
	
	/// <summary>
	/// Reveals everything: each ball's cup is lifted, then every cup is stopped and opened. The
	/// saved level drops to 1, and Continue writes it back. status becomes Lose only after the 1.5
	/// s wait, so Retry does nothing until then.
	/// </summary>
	private IEnumerator Lose () {
		sound.PlayLoseSound ();
		
		bgmManager.FadeVolumeBGMGambleDown();
		bgmManager.FadeVolumeBGMMainUp(3f);
		
		gamblePoint = 0;
		gambleCash = 0;
		
		foreach (PlateMemoryScript plate in memScript.plates) {
			plate.Hide ();
		}

		for ( int i = 0 ; i < hegdehogs.Count ; i++ ) {
			Answer (i);
			hegdehogs[i].ToLose ();
		}
		for ( int i = 0 ; i < cups.Count ; i++ ) {
			iTween.Stop (cups[i].gameObject);
			OpenCup(i);
		}
		
		PlayerPrefs.SetInt ("level"+mode, 1);
		
		yield return new WaitForSeconds(1.5f);
		
		continueBtn.CheckHaveCash(cash);
		Core.GUI.Show("Lose");
		if (gambleScript.isPlayGamble) {
			gambleScript.isPlayGamble = false;
		}
		status = SwitchStatus.Lose;
	}
	
	/// <summary>
	/// Spawns a flare under the GUI at a fixed local depth and tells it to play.
	/// </summary>
	private void GenLightFlare () {
		GameObject go = (Instantiate( Core.GUI.flareLightPrefab, Vector3.zero, Quaternion.identity ) as GameObject );
		go.transform.parent = Core.GUI.transform;
		go.transform.localPosition = new Vector3(0f, 0f, -10.5f);
		go.transform.localScale = Vector3.one;
		go.SendMessage("Play");
	}
	
	/// <summary>
	/// Moves one chunk from pending score to point, so their sum stays the same.
	/// </summary>
	private void HelperScoreTransfer (int _got) {
		getScore -= _got;
		point += _got;
	}
	
	
	/// <summary>
	/// A tap during the win UI only requests a skip. ScoreTransfer turns the request into
	/// isShowSkip at its next step, and this method then pays the whole remainder at once and
	/// removes the end pause.
	/// </summary>
	private void Update() {
		if (winUiActive && Input.GetMouseButtonUp(0)) {
			isSkipWinEvent = true;
		}
		
		if (isShowSkip) {
			point += getScore;
			getScore = 0;
			waitTimeEndGetScore = 0f;
			Core.GUI.UpdateGetScore();
			Core.GUI.UpdatePoint();
			winUiActive = false;
			isShowSkip = false;
			isSkipWinEvent = false;
		}
	}
    
    private bool winUiActive;
    private bool isSkipWinEvent;
    private bool isShowSkip;
	
	/// <summary>
	/// Pays the largest chunk that fits, one step every 0.2 s with a flare. Below 10 it pays one
	/// point per 0.1 s, and taps can no longer skip. Example, getScore 58: five steps of 10, then
	/// eight single points. Each step starts a fresh coroutine. Point is saved only once getScore
	/// reaches 0.
	/// </summary>
	public IEnumerator ScoreTransfer () {
		float wait = 0.2f;
		
		if (isSkipWinEvent) {
			isShowSkip = true;
		}
		
		if (getScore >= 1000000) {
			HelperScoreTransfer(1000000);
			GenLightFlare();
		} else if (getScore >= 100000) {
			HelperScoreTransfer(100000);
			GenLightFlare();
		} else if (getScore >= 10000) {
			HelperScoreTransfer(10000);
			GenLightFlare();
		} else if (getScore >= 1000) {
			HelperScoreTransfer(1000);
			GenLightFlare();
		} else if (getScore >= 500) {
			HelperScoreTransfer(500);
			GenLightFlare();
		} else if (getScore >= 100) {
			HelperScoreTransfer(100);
			GenLightFlare();
		} else if (getScore >= 10) {
			HelperScoreTransfer(10);
			GenLightFlare();
		} else if (getScore > 0) {
			getScore -= 1;
			point += 1;
			wait = 0.1f;
			
			winUiActive = false;
		}
		
		// Gamble cash is credited and saved in the first step.
		if (gambleCash > 0) {
			Core.GUI.InstanceCoinUp();
			cash += gambleCash;
			PlayerPrefs.SetInt("Cash", cash);
			gambleCash = 0;
			Core.GUI.UpdateCash();
		}
		
		Core.GUI.UpdateGetScore();
		Core.GUI.UpdatePoint();
		yield return new WaitForSeconds(wait);
		if (getScore > 0) {
			StartCoroutine( ScoreTransfer() );
		} else {
			yield return new WaitForSeconds(waitTimeEndGetScore);
			Core.GUI.ScoreTransferComplete();
			PlayerPrefs.SetInt ("Point", point);
			
			winUiActive = false;
		}
    }
	
	/// <summary>
	/// In Chase and Advance, any ball is correct. In Memory mode, the ball must also carry the
	/// Question equal to QuestionOrder, which then advances. That is why the "right" plate is
	/// QuestionOrder−1 and the "wrong" plate is QuestionOrder. Example, ballCount 2: correct then
	/// wrong → answered 1, then jumps to 2, so the round ends with correct 1, which is a loss.
	/// </summary>
	public void UnCoverCheck ( Cup c ) {
		bool isC = false;
        if (mode == GameMode.Chase || mode == GameMode.Advance) {
            if (c.hegdehog.tag == "Ball") {
                isC = true;
            }
		} else if (mode == GameMode.Memory) {
			if (c.hegdehog.tag == "Ball" && c.hegdehog.Question == QuestionOrder) {
				isC = true;
				
				memScript.plates[QuestionOrder].Show ();
                QuestionOrder++;
				int snd = Random.Range(0, 2);
				if (snd == 0) {
					StartCoroutine( SoundEffectManager.SoundWithDelay("hedgehogyeah1", false, 0.7f) );
				} else {
					StartCoroutine( SoundEffectManager.SoundWithDelay("hedgehogyeah2", false, 0.7f) );
				}
			}
			if (c.hegdehog.tag == "Ball") {
				c.hegdehog.plate.Show ();
			}
		}
		if (isC) {
			if (!destroyMode) {
				c.Correct ();
			}
			if (mode == GameMode.Memory) {
				StartCoroutine(memScript.plates[Mathf.Clamp(QuestionOrder-1, 0 , 100)].ChangeWithDelay("right",1));
			}
			correct++;
			c.hegdehog.ToWin ();
		} else {
			if (!destroyMode) {
				c.Wrong ();
			}
			if (mode == GameMode.Memory) {
				StartCoroutine(memScript.plates[Mathf.Clamp(QuestionOrder, 0 , 100)].ChangeWithDelay("wrong",1));
			}
			wrong++;
		}
		
		// Extra answers are used up first. Outside destroy mode, a wrong pick sets answered to
		// answerAble, which ends selection.
		if (extraAnswer > 0 && !destroyMode) {
			extraAnswer--;
		} else {
			answered++;
			if (!isC && !destroyMode) {
				answered = answerAble;
			}
		}
		destroyMode = false;
	}
	
	/// <summary>
	/// Lifts slot i's cup only if it is still tagged "Cup" and its hegdehog's tag starts with
	/// "Ball" ("UnuseBall" does not). Each such slot adds to correct.
	/// </summary>
	private void Answer (int i) {
		if (hegdehogs[i] != null && cups[i].tag == "Cup") {
			if (hegdehogs[i].tag.Substring (0, 4) == "Ball") {
				hegdehogs[i].transform.parent = null;
				correct++;
				iTween.MoveTo(cups[i].gameObject, iTween.Hash("position", uncoverMark[i], "time", 1.5f, "delay", 0f, "easetype", iTween.EaseType.easeInOutExpo));
				iTween.RotateTo(cups[i].gameObject, iTween.Hash("rotation", uncoverMark[i], "time", 0.5f, "delay", 0.5f, "easetype", iTween.EaseType.easeInOutExpo));
			}
		}
	}
	
	/// <summary>
	/// Stops any running tween on the cup and lifts it. The hegdehog is detached so it stays in
	/// place while the cup moves.
	/// </summary>
	private void OpenCup (int i) {
		iTween.Stop(cups[i].gameObject);
		iTween.MoveTo(cups[i].gameObject, iTween.Hash("position", uncoverMark[i], "time", 1.5f, "delay", 0f, "easetype", iTween.EaseType.easeInOutExpo));
		iTween.RotateTo(cups[i].gameObject, iTween.Hash("rotation", uncoverMark[i], "time", 0.5f, "delay", 0.5f, "easetype", iTween.EaseType.easeInOutExpo));
		Hegdehog hege = hegdehogs[i].GetComponent<Hegdehog>();
		hege.transform.parent = null;
	}
	
	/// <summary>
	/// Lifts the cup at slot i so a newly added ball is visible.
	/// </summary>
	private void AddBall (int i) {
		iTween.MoveTo(cups[i].gameObject, iTween.Hash("position", uncoverMark[i], "time", 1f, "easetype", iTween.EaseType.easeInOutExpo));
		iTween.RotateTo(cups[i].gameObject, iTween.Hash("rotation", uncoverMark[i], "time", 0.5f, "delay", 0.5f, "easetype", iTween.EaseType.easeInOutExpo));
	}
	
	/// <summary>
	/// Acts only after a win. Every fifth call in this session shows a full-screen ad, since the
	/// counter is not saved.
	/// </summary>
	public void NextLevel () {
		if (status == SwitchStatus.Win) {
			countNext++;
			if (countNext % 5 == 0) {
				LunarAdmob.ShowFullScreen();
			}
			PlaytomicManager.P3_6_2_WinMenuClickNext();
			level += 1;
			status = SwitchStatus.Ready;
			StartCoroutine("StartPlay");
		}
	}
	
	private int countNext;
	
	public bool cantClickReplay;
	
	private int count;
	/// <summary>
	/// Every third call shows a full-screen ad. StopAllCoroutines ends the Switch chain, the Select
	/// loop and any payout before all cups are opened and the same level restarts. isReplay hides
	/// the help item in the next selection phase.
	/// </summary>
	public void Replay () {
		count++;
		if (count % 3 == 0) {
			LunarAdmob.ShowFullScreen();
		}
		switchCount = switchMax;
		iTween.Stop(gameObject);
		StopAllCoroutines();
		switchCount = switchMax;
		status = SwitchStatus.Ready;
		
		
		for ( int i = 0 ; i < cups.Count ; i++ ) {
			OpenCup(i);
		}
		Core.GUI.Hide("HelpItem");
		StartCoroutine("StartPlay");
		PlaytomicManager.P3_1_ClickReplay();
		
		isReplay = true;
		Core.GUI.Hide("Replay");
	}
	
	private IEnumerator ShowReplayButtonWithDelay(float delay) {
		yield return new WaitForSeconds(delay);
		Core.GUI.Show("Replay");
	}
	
	/// <summary>
	/// Acts only once Lose has finished, and starts over from level 1.
	/// </summary>
	public void Retry () {
		if (status == SwitchStatus.Lose) {
			level = 1;
			status = SwitchStatus.Ready;
			StartCoroutine("StartPlay");
			PlaytomicManager.P3_7_1_LoseMenuClickNewGame();
		}
	}
	
	/// <summary>
	/// Spends one cash to replay the level just lost, writing back the saved level that Lose reset
	/// to 1. With no cash it does nothing.
	/// </summary>
	public void Continue () {
		Debug.Log(Application.platform.ToString());
		if (cash > 0){
			PlaytomicManager.P3_7_2_LoseMenuClickRetry();
			cash--;
			PlayerPrefs.SetInt("Cash", cash);
			Core.GUI.UpdateCash();
			
			status = SwitchStatus.Ready;
			PlayerPrefs.SetInt ("level"+mode, level);
			StartCoroutine ("StartPlay");
			Core.GUI.Hide("Lose");
		}
	}
	
	/// <summary>
	/// Candidates are intact cups over balls; in Memory mode, only the ball for the current
	/// question. At least one must qualify, since r indexes c directly. The bird is sent 0.4 units
	/// toward −z from the chosen cup, at a fixed height.
	/// </summary>
	public void Ask () {
		List<Cup> c = new List<Cup>();
		foreach (Cup cup in cups) {
			if (cup.tag == "Cup" && cup.hegdehog.tag == "Ball") {
				if (mode == GameMode.Memory) {
					if (cup.hegdehog.Question == QuestionOrder) {
						c.Add (cup);
					}
				} else {
					c.Add (cup);
				}
			}
		}
		
		int r = Random.Range(0, c.Count);
		c[r].Hint ();
		Vector3 pos = c[r].transform.position - (Vector3.forward * 0.4f);
        pos.y = 0.01258498f;
		birdScript.GiveAdvice(pos);
	}
}
