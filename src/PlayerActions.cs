/*
 * Drives the player's jump, roll and special move from UI button calls. The public Call methods
 * only set flags, and FixedUpdate reads the animator state and ground contact, acts on the flags
 * and clears them, so each press is used at most on the next physics step. A cooldown counter
 * fills the special button while the animator is outside the three special-move states, and the
 * special move ends after a set time in its main state. The animator state captured in FixedUpdate
 * is shared by every check, and button input is ignored while any special-move state is active.
 */
using UnityEngine;

public class PlayerActions : MonoBehaviour {

	public float jumpForce;
	public Transform groundCheck;
	public LayerMask whatIsGround;

	private Animator anim;
	private bool jump;
	private bool grounded;
	private bool roll;

	/// <summary>
	/// Seconds of cooldown that count must reach before CallSpecialMovement will trigger the
	/// special move.
	/// </summary>
	public float specialButtonTimer = 100f;
	public float specialMovementDuration = 5f;
	private float specialMovementCurrentTimer;
	private float groundCheckRadius = 0.12f;
	private bool doSpecialMovement = false;
	
	private float count = 0;
	public UnityEngine.UI.Image btnSpecial;

	private AnimatorStateInfo currentState;
	private int specialMoveStartState;
	private int specialMoveState;
	private int specialMoveEndState;

	public AudioSource[] soundClips;

	// Use this for initialization
	void Start () {
		anim = GetComponent<Animator>();
		count = 0;

		specialMoveStartState = Animator.StringToHash ("Base Layer.SpecialMoveStart");
		specialMoveState = Animator.StringToHash ("Base Layer.SpecialMove");
		specialMoveEndState = Animator.StringToHash ("Base Layer.SpecialMoveEnd");
	}

	void FixedUpdate(){
		currentState = anim.GetCurrentAnimatorStateInfo (0);

		grounded = Physics2D.OverlapCircle(groundCheck.position, groundCheckRadius, whatIsGround);
		anim.SetBool("Grounded", grounded);
		
		if(jump && grounded) {
			PlayJumpSound();

			// Vertical speed is cleared first so every jump gets the same impulse, even when the
			// player is falling.
			rigidbody2D.velocity = Vector2.zero;
			rigidbody2D.AddForce(Vector3.up * jumpForce, ForceMode2D.Impulse);
		}
		
		// A jump pressed while airborne is dropped, not kept for later.
		jump = false;
		
		if (roll) {
			PlayRollSound();

			anim.SetTrigger ("Roll");
		}
		
		roll = false;

		anim.SetFloat("vSpeed", rigidbody2D.velocity.y);

		SpecialMoveTimer ();

		//Special move
		if (doSpecialMovement) {
			anim.SetBool("SpecialMove", true);
			anim.SetTrigger("StartSpecialMove");
		}
		doSpecialMovement = false;

		//Sound Check
		if (currentState.nameHash == specialMoveState && !soundClips[2].isPlaying) {
			// Clip 2 is the special-move sound: it starts on entering the SpecialMove state and
			// stops on leaving it.
			soundClips[2].Play();
		}
		if (currentState.nameHash != specialMoveState && soundClips[2].isPlaying) {
			soundClips[2].Stop();
		}
	}

	//Control the Special move cooldown
	void SpecialMoveTimer(){
		// Inside FixedUpdate Time.deltaTime is the fixed step, so count is in seconds; with
		// specialButtonTimer 100 and 25 seconds elapsed, the button is a quarter filled.
		if (count < specialButtonTimer && currentState.nameHash != specialMoveStartState && currentState.nameHash != specialMoveState && currentState.nameHash != specialMoveEndState) {
			count += Time.deltaTime;
			btnSpecial.fillAmount = count/specialButtonTimer;
		}

		//Timer for Special Move
		if(currentState.nameHash == specialMoveState){
			if(specialMovementCurrentTimer < specialMovementDuration){
				specialMovementCurrentTimer += Time.deltaTime;
			}else{
				// When the duration is used up, ending the special move also restarts the cooldown
				// from zero.
				specialMovementCurrentTimer = 0;
				anim.SetBool("SpecialMove", false);
				count = 0;
			}
		}
	}

	#region Button Actions Calls
	public void CallJump(){
		if (currentState.nameHash != specialMoveStartState && currentState.nameHash != specialMoveState && currentState.nameHash != specialMoveEndState) {
			jump = true;
		}
	}

	public void CallRoll(){
		if (currentState.nameHash != specialMoveStartState && currentState.nameHash != specialMoveState && currentState.nameHash != specialMoveEndState) {
			roll = true;
		}
	}

	public void CallSpecialMovement(){
		if (count >= specialButtonTimer && currentState.nameHash != specialMoveStartState && currentState.nameHash != specialMoveState && currentState.nameHash != specialMoveEndState) {
			doSpecialMovement = true;
		}
	}
	#endregion

	#region Sound Functions
	private void PlayRollSound(){
		soundClips [0].Play ();
	}

	private void PlayJumpSound(){
		soundClips [1].Play ();
	}
	#endregion
}
