/*
 * Moves the parent object toward a kangkung the player taps. A left-click casts a short upward 2D
 * ray from the touched world point against the Tapable layer, and a Kangkung hit becomes target.
 * Each frame the parent then steps toward the target and faces it.
 */
using UnityEngine;

public class PlayerNinjaInput : MonoBehaviour {
	
	private Transform _transform;
	private Animator anim;
	
	public Transform target;
	public float speed = 50;
	public Vector3 mousePos = Vector3.zero;
	public Vector3 touchDownPos = Vector3.zero;
	public Vector3 touchUpPos = Vector3.zero;
	
	private Vector3 _tempScale = Vector3.one;
	
	void Start () {
		_transform = transform.parent;
		anim = GetComponent<Animator>();
		
		anim.SetTrigger("Floating");
	}
	
	void Update () {
		TapToMove();
		MoveToTarget();
		SetDesperationAnimation();
	}
	
	void SetDesperationAnimation() {
		if (GameManager.gamePhase == GamePhase.threeEnd) {
			anim.SetTrigger("Falling");
		}
	}
	
	void TapToMove() {
		if (Input.GetMouseButtonDown(0)) {			
			Vector3 mousePos = Input.mousePosition;
			mousePos.z = 15;
			// z = 15 sets how far from the camera ScreenToWorldPoint projects. The ray is only 2
			// units long, so the tap must land on or just below a collider.
			RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(mousePos), Vector2.up, 2, 1 << LayerMask.NameToLayer("Tapable"));
			Debug.DrawRay(Camera.main.ScreenToWorldPoint(mousePos), Vector2.up, Color.red);
				
			if (hit) {
				if (hit.transform.tag == "Kangkung") {
					target = hit.transform;
					if (GameManager.gamePhase == GamePhase.three) {
						anim.SetTrigger("Fly");
					}
					SetFacingDirection();
				}
			}
		}
	}
	
	void SwipeToMove() {
		mousePos = Input.mousePosition;
		mousePos.z = 15;
		
		if (Input.GetMouseButtonDown(0)) {
			touchDownPos = Camera.main.ScreenToWorldPoint(mousePos);
		}
		
		if (Input.GetMouseButtonUp(0)) {
			touchUpPos = Camera.main.ScreenToWorldPoint(mousePos);
			
			float trajectory = Vector3.Angle(touchDownPos, touchUpPos);
			Debug.Log("Trajectory : "+trajectory);
			
			Quaternion eulerRotation = Quaternion.AngleAxis(trajectory * 360, Vector3.forward);
			_transform.rotation = eulerRotation;
			
			rigidbody2D.AddForce(Vector2.up * 100);
		}
	}	
	
	void MoveToTarget() {
		if (target) {
			// MoveTowards never overshoots; with speed 50 at 60 frames per second the parent moves
			// at most about 0.83 units a frame.
			_transform.position = Vector3.MoveTowards(_transform.position, target.position, Time.deltaTime * speed);
		}
	}
	
	/// <summary>
	/// Only x of _tempScale changes, so the scale becomes (1,1,1) or (-1,1,1); a target directly
	/// above counts as left.
	/// </summary>
	void SetFacingDirection() {
		if (target.transform.position.x > _transform.position.x) {
			_tempScale.x = 1;
		}
		else {
			_tempScale.x = -1;
		}
		
		_transform.localScale = _tempScale;
	}
}
