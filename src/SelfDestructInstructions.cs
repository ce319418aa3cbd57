using UnityEngine;

public class SelfDestructInstructions : MonoBehaviour {
	
	//True = player is mobile; False = player is on PC
	public bool isMobile = true;
	
		// Use this for initialization
		void Start () {
			
			// Keeps only the variant matching the current platform; the other removes itself.
			if (isMobile != InstructionsInitializer.onMobile) {
				Destroy(gameObject);
			}
			
		
		}

}
