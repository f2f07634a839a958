using UnityEngine;

public class PlayerJoyStick : MonoBehaviour
{
	public Transform player;
	public float playerSpeed = 0.5f;
	public Transform MainCamera;

	public float maxJoyDelta = 0.1f;
	private float speed = 1f;

	private bool isonetimeonly = false;
	private CharacterController controller;

	private bool isMovingBackWard = false;
	private int touchToWatch = -1;
	
	private Vector3 joystickOrigionalpos;
	private Vector3 joyDelta;
	private Transform joyTrans;
	private bool isJoyStickTouched = false;
	private float distanceSpeed;
	
	private string[] AnimationClipsIdle;

	private int animIndex = 3;

	private string[] AnimationClipsWalk;

	void Start(){
		joyTrans = this.transform;
		joystickOrigionalpos = this.transform.position;
		AnimationClipsIdle = new string[]{"Idle","Idle","Idle","Idle","Idle","Idle"};
		AnimationClipsWalk  = new string[]{"Walk","Walk","Run"};
	}
	
	void Update () {
		// The controlled animal is looked up again every frame, so switching AnimalId takes effect
		// without restarting this component; AnimalId is 1-based.
		player = GameManager.Instance.Animals [StaticVariables.AnimalId-1].transform;
		controller =player.gameObject.GetComponent<CharacterController>();

		// Runs once per press: it turns the animal to the camera's yaw and clears the follow
		// offset, then isonetimeonly blocks a repeat until release.
		if (isJoyStickTouched == true && isonetimeonly == false && StaticVariables.NoSideRotate==false) {
			isonetimeonly = true;
			player.transform.localEulerAngles = new Vector3(0, MainCamera.transform.localEulerAngles.y, 0);
					MainCamera.transform.localEulerAngles = new Vector3(0, player.transform.localEulerAngles.y, 0);
			MainCamera.GetComponent<SmoothFollowOld>().angle_offsetX =0f;
		}

		if (StaticVariables.game_Pause == false) {
		// Only a touch that lands on this element's GUI texture starts a drag; its index in the
		// touch list is stored in touchToWatch.
		if (!isJoyStickTouched ) {
			if (Input.touchCount > 0) {
				for (int i=0; i<Input.touchCount; i++) {
					if( guiTexture!=null ){
						if ( (guiTexture.HitTest(Input.GetTouch(i).position)) ) {
							isJoyStickTouched = true;
							touchToWatch =i;
							break;			
						}	
					}
				}
			}
		}else{
			// The drag ends when the touch it watches is gone: every finger lifted, or an earlier
			// finger lifted so that its index is out of range. A finger still on the stick starts
			// a new drag on the next frame.
			if ((Input.touchCount <= touchToWatch )) {
				isJoyStickTouched =false;
				isonetimeonly =false;
				StaticVariables.IsRotating = false;
				joyTrans.position = joystickOrigionalpos;
				touchToWatch = -1;
				StaticVariables.isHorseMoving = false;
				runIdleAnim();
			}
		}

			if (isJoyStickTouched == true && StaticVariables.IsPlayerDead==false) {
				Debug.Log("coming inside");
				if (Input.touchCount >0) {
					// Screen.width / 1 is the full width, so this test is true for any on-screen
					// touch.
					if (Input.GetTouch (0).position.x < Screen.width / 1) {
						joyTrans.position = moveJoyStick ();
						moveHorseWithRotation ();

					} else {
						isJoyStickTouched = false;
						joyTrans.position = joystickOrigionalpos;
					runIdleAnim();
					}
							
				}
				
				
			}
		}
	}


	
	
	/// <summary>
	/// Positions are in viewport units (0..1), so the knob's resting position must be in the same
	/// units. Example: maxJoyDelta 0.1 keeps the knob within 0.1 of rest, past the 0.07 that runs.
	/// </summary>
	private Vector3 moveJoyStick () {
		float x1 = (Input.GetTouch(touchToWatch).position.x / Screen.width);
		float y1 = (Input.GetTouch(touchToWatch).position.y / Screen.height);
		

		Vector3 joyTouched = Vector3.ClampMagnitude(new Vector3(x1 - joystickOrigionalpos.x, y1 - joystickOrigionalpos.y, 0f), maxJoyDelta)+ joystickOrigionalpos;
		

		// Screen up/down maps to x (negated) and left/right maps to z, which moveHorseWithRotation
		// reads as drive and turn.
		joyDelta =new Vector3 ( -1f * (joyTouched.y -joystickOrigionalpos.y),0f,joyTouched.x - joystickOrigionalpos.x);
		distanceSpeed = Vector3.Distance(joyTouched, joystickOrigionalpos);

    
	
		// Reads the knob position from the previous frame, since the new one is assigned only
		// after this method returns.
		if(joyTrans.position.y<0.11)
		{
			isMovingBackWard=true;
		
		}
		else 
		{
			isMovingBackWard=false;
		}
	

		// Speed bands by knob offset: below 0.04 walk at 1, 0.04 to 0.07 walk at 2, above 0.07 run
		// at 3. Backward always uses the slowest band.
		if (distanceSpeed < 0.04 || isMovingBackWard==true) {
			speed = 1.0f;
			StaticVariables.IsRotating = true;
			runWalkAnim(1);
		}
		else if (distanceSpeed >= 0.04 && distanceSpeed <= 0.07)
		{
			speed = 2f;
			StaticVariables.IsRotating = true;
		
		 runWalkAnim(0);

		}
		else if (distanceSpeed > 0.07)
		{
			speed = 3f;
			StaticVariables.IsRotating = true;

			runWalkAnim(2);
			
		}
		return joyTouched;
	}

	/// <summary>
	/// Steps animIndex from 3 to 5, then wraps to 1, so index 0 is never played after the first
	/// wrap.
	/// </summary>
	public void runIdleAnim(){


		if (StaticVariables.isHorseAnimatingJumporRearUp == false) {
			player.animation.Play(AnimationClipsIdle[animIndex]);
			animIndex ++;
			if (animIndex>5){
				animIndex =1;
			}
		}

	}


	public void runWalkAnim(int animIndexX){
		
		if (StaticVariables.isHorseAnimatingJumporRearUp == false) {
			player.animation.Play(AnimationClipsWalk[animIndexX]);
		}

		
	}
	

	
	public void moveHorseWithRotation(){
		
		if(StaticVariables.isStandAnimRunning==false){
			// Yaw per frame is proportional to sideways offset times speed and is not scaled by
			// deltaTime.
			player.Rotate(player.up*joyDelta.z*speed*10f);//Rotates the player to the angle it wants this wil becalled Left and Right Controler
			
			// Example: with full forward offset 0.1, speed 3 and playerSpeed 0.5, the move is
			// 0.1*0.5*3*15 = 2.25 units per second.
			controller.Move((player.forward*joyDelta.x-player.right*joyDelta.z)*playerSpeed*Time.deltaTime * -1f* speed*15f);
			StaticVariables.isHorseMoving =true;
		
		}
	}
} 
