/*
 * Swaps which of four models is active as play moves from running to wheelbarrow to ninja and then
 * to the end, reacting to static events from GameManager and PlayerNinja; each handler turns on
 * the next model and hides earlier ones.
 */
using UnityEngine;

public class JibModelSwapper : MonoBehaviour {
	
	public GameObject runningModel;
	public GameObject wheelbarrowModel;
	public GameObject ninjaModel;
	public GameObject endGameModel;
	
	void OnEnable() {
		GameManager.OnWheelbarrowRunStart += OnWheelbarrowRunStart;
		GameManager.OnNinjaJumpStart += OnNinjaJumpStart;
		PlayerNinja.OnNinjaGameEnd += OnGameEnd;
	}
	
	void OnDisable() {
		GameManager.OnWheelbarrowRunStart -= OnWheelbarrowRunStart;
		GameManager.OnNinjaJumpStart -= OnNinjaJumpStart;
		PlayerNinja.OnNinjaGameEnd -= OnGameEnd;
	}
	
	void OnWheelbarrowRunStart() {
		runningModel.SetActive(false);
		wheelbarrowModel.SetActive(true);
	}
	
	void OnNinjaJumpStart() {
		runningModel.SetActive(false);
		wheelbarrowModel.SetActive(false);
		ninjaModel.SetActive(true);
	}
	
	void OnGameEnd() {
		ninjaModel.SetActive(false);
		endGameModel.SetActive(true);
	}
}
