/*
 * Keeps the round's kangkung counts as statics that other scripts read. It adds to them on
 * harvest, wheelbarrow-collect and save events, and shakes the counter UI each time. Every frame
 * it writes a label chosen by gamePhase. Once the phase reaches threeEnd, it stops updating the
 * label for the rest of this object's life. Start zeroes all six counters, so each scene load
 * begins from zero.
 */
using UnityEngine;

public class KangkungCounter : MonoBehaviour {
	
	public UILabel kangkungCounterLabel;
	public GameObject kangkungCounterFrame;
	private int currentKangkungCount;
	
	public static int kangkungHarvested = 0;
	public static int kangkungWheelbarrowed;
	public static int kangkungSaved;
	
	public static int kangkungHarvestedInTotal;
	public static int kangkungWheelbarrowedInTotal;
	public static int kangkungSavedInTotal;
	
	public TweenPosition shakePosition;
	public TweenScale shakeScale;
	
	private bool stopDisplay;
	
	void OnEnable () {
		KangkungCollector.OnHarvest += OnKangkungHarvest;
		KangkungWheelbarrowCollector.OnKangkungWheelbarrowCollect += OnKangkungWheelbarrowCollect;
		PlayerNinja.OnKangkungSave += OnKangkungSave;
	}
	
	void OnDisable () {
		KangkungCollector.OnHarvest -= OnKangkungHarvest;
		KangkungWheelbarrowCollector.OnKangkungWheelbarrowCollect -= OnKangkungWheelbarrowCollect;
		PlayerNinja.OnKangkungSave -= OnKangkungSave;
	}
	
		// Use this for initialization
		void Start () {
		
			InitializeKangkungCount();
		
		}
	
		// Update is called once per frame
		void Update () {
			
			DisplayKangkungCount();
			DisableOnEndGame();
		
		}
		
		void DisplayKangkungCount () {
			
			if (!stopDisplay) {
			
				switch (GameManager.gamePhase) {
					
					case GamePhase.one:
						currentKangkungCount = kangkungHarvested;
						kangkungCounterLabel.text = currentKangkungCount + " Kangkungs Slashed!";
						kangkungCounterFrame.SetActive(true);
						break;
						
					case GamePhase.two:
						currentKangkungCount = kangkungWheelbarrowed;
						// Phase two shows the number collected so far against the harvested total
						// from phase one; e.g. 30 harvested and 12 collected reads "12 Collected.
						// 30 Left!".
						kangkungCounterLabel.text = currentKangkungCount + " Collected. " + kangkungHarvestedInTotal + " Left!";
						kangkungCounterFrame.SetActive(true);
						break;
					
					case GamePhase.three:
					case GamePhase.threeEnd:
						currentKangkungCount = kangkungSaved;
						kangkungCounterLabel.text = currentKangkungCount + " Saved. " + kangkungWheelbarrowedInTotal + " Left!";
						kangkungCounterFrame.SetActive(true);
						break;
						
					default:
						kangkungCounterLabel.text = string.Empty;
						kangkungCounterFrame.SetActive(false);
						break;
						
				}
			
			}
				
		}
		
		void DisableOnEndGame () {
			if (GameManager.gamePhase == GamePhase.threeEnd) {
				// This runs after DisplayKangkungCount in Update, so the first threeEnd frame
				// still draws the phase-three label before the display stops.
				stopDisplay = true;
			}
		}
		
		void Shake () {
			// Rewinding each tween before enabling it makes back-to-back events restart the shake
			// instead of continuing a half-played one.
			shakePosition.ResetToBeginning();
			shakePosition.enabled = true;
			
			shakeScale.ResetToBeginning();
			shakeScale.enabled = true;
		}
		
		void InitializeKangkungCount () {
			
			kangkungHarvested = 0;
			kangkungWheelbarrowed = 0;
			kangkungSaved = 0;
			
			kangkungHarvestedInTotal = 0;
			kangkungWheelbarrowedInTotal = 0;
			kangkungSavedInTotal = 0;
			
		}
		
		void OnKangkungHarvest () {
			
			// Each harvest event counts as two kangkungs.
			kangkungHarvested += 2;
			kangkungHarvestedInTotal += 2;
			Shake();
			
		}
		
		void OnKangkungWheelbarrowCollect () {
			
			kangkungWheelbarrowed++;
			kangkungWheelbarrowedInTotal++;
			Shake();
			
		}
		
		void OnKangkungSave () {
		
			kangkungSaved++;
			kangkungSavedInTotal++;
			Shake();
			
		}
}
