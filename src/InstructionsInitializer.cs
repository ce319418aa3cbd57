using UnityEngine;

/// <summary>
/// Only its static onMobile flag is used, which SelfDestructInstructions compares against.
/// </summary>
public class InstructionsInitializer : MonoBehaviour {
	
	//True if mobile; False if PC
	public static bool onMobile = true;
	
		// Use this for initialization
		void Start () {
			
		
		}
	
		// Update is called once per frame
		void Update () {
		
		
		}
}
