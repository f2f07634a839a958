/*
 * Drives the selected animal from an on-screen stick, reading touches by finger id on Android and
 * iPhone and the left mouse button elsewhere. While the stick is held, moveJoyStick turns the
 * pointer into a clamped offset from the knob's rest point, picks a speed tier and a walk or run
 * clip, and moveHorseWithRotation then turns and moves the animal's CharacterController. The
 * StaticVariables flags IsRotating and isHorseMoving are set here for other scripts, such as
 * RotaeWheels, to read.
 */
using UnityEngine;
using UnityEngine.UI;
public class PlayerJoyStickMouse : MonoBehaviour
{

		public Transform player;
		public float playerSpeed = 0.5f;
		public Transform MainCamera;
	    public bool isMovingBackWard=false;
		public float maxJoyDelta = 0.1f;
		private float speed = 1f;
		
		
		private Vector3 joystickOrigionalpos;
		private Vector3 joyDelta;
		private Transform joyTrans;
		private bool isJoyStickTouched = false;
		private bool isonetimeonly = false;
		private float distanceSpeed;
		
		private string[] AnimationClipsIdle;
		
		private int animIndex = 3;
		
		private string[] AnimationClipsWalk;
		private Vector3 TouchPosition;
		private CharacterController controller;
	/// <summary>
	/// Finger id of the touch that grabbed the knob, matched when a touch ends; -1 after release.
	/// </summary>
	int fingerId;

		void Start ()
		{
				joyTrans = this.transform;
				joystickOrigionalpos = this.transform.position;
				AnimationClipsIdle = new string[]{"Idle","Idle","Idle","Idle","Idle","Idle"};
				AnimationClipsWalk = new string[]{"Walk","Walk","Run"};
		}
		
		void Update ()
		{
				
				// Fetched every frame, so a change of AnimalId takes effect at once; AnimalId is
				// 1-based.
				player = GameManager.Instance.Animals [StaticVariables.AnimalId - 1].transform;
				controller=player.GetComponent<CharacterController>();
				
				if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer){
		
				// On mobile the held state is rebuilt every frame, so it stays true only while
				// some touch lies over the texture, and TouchPosition follows the first such
				// touch.
				isJoyStickTouched =false;
					
		
				
						for (int i=0; i<Input.touchCount; i++) {
								if (guiTexture != null) {
										if (guiTexture.HitTest (Input.GetTouch (i).position)) {
												if (isJoyStickTouched==false) {
														TouchPosition = Input.GetTouch (i).position;
														isJoyStickTouched = true;
														fingerId = Input.GetTouch (i).fingerId;
												}

										}
								}
					
								// Only the ending touch whose id matches the stored one releases
								// the knob, so lifting another finger leaves the stick alone.
								if (Input.GetTouch (i).phase == TouchPhase.Ended) {
										if (Input.GetTouch (i).fingerId == fingerId) {
												isJoyStickTouched = false;
												joyTrans.position = joystickOrigionalpos;
												fingerId = -1;
												StaticVariables.IsRotating = false;
												StaticVariables.isHorseMoving = false;

												runIdleAnim();
										}
								}
						}
				}else {
		
					if (Input.GetMouseButtonDown(0))
			{
				if( guiTexture!=null && guiTexture.HitTest(Input.mousePosition))
				{
					isJoyStickTouched =true;
				// Runs once per press: it sets the animal's yaw from the camera and the camera's
				// from the animal and zeroes the follow offset; mouse-up clears isonetimeonly.
				if (isJoyStickTouched == true && isonetimeonly == false && StaticVariables.NoSideRotate==false) {

					isonetimeonly = true;
					player.transform.localEulerAngles = new Vector3(0, MainCamera.transform.localEulerAngles.y, 0);
					MainCamera.transform.localEulerAngles = new Vector3(0, player.transform.localEulerAngles.y, 0);
					MainCamera.GetComponent<SmoothFollowOld>().angle_offsetX =0f;
				}
				
				}
				
				
			}
			else if(Input.GetMouseButtonUp(0))
			{
				
				isJoyStickTouched =false;
				isonetimeonly =false;
				StaticVariables.IsRotating = false;
				joyTrans.position = joystickOrigionalpos;
				StaticVariables.isHorseMoving = false;
				runIdleAnim();
			}
				}
		
              if (isJoyStickTouched == true && StaticVariables.IsPlayerDead==false) {
				joyTrans.position = moveJoyStick ();
				moveHorseWithRotation ();
               }
		}
		
		
		private Vector3 moveJoyStick () {
				// Pointer in viewport units (0..1), the same units the knob's rest position must
				// use.
				float x1 = (Input.mousePosition.x / Screen.width);
			    float y1 = (Input.mousePosition.y / Screen.height);
						if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer){
						x1 =TouchPosition.x / Screen.width;
						y1 =TouchPosition.y / Screen.height;
					}
						

						// Example: rest (0.1, 0.1) and pointer (0.3, 0.1) give an offset (0.2, 0)
						// clamped to (0.1, 0), so the knob sits at (0.2, 0.1) and the distance is
						// 0.1.
						Vector3 joyTouched = Vector3.ClampMagnitude (new Vector3 (x1 - joystickOrigionalpos.x, y1 - joystickOrigionalpos.y, 0f), maxJoyDelta) + joystickOrigionalpos;
		
		
						// z holds the sideways offset that steers the turn; x holds the negated
						// vertical offset.
						joyDelta = new Vector3 (-1f * (joyTouched.y - joystickOrigionalpos.y), 0f, joyTouched.x - joystickOrigionalpos.x);
						distanceSpeed = Vector3.Distance( joyTouched, joystickOrigionalpos);
		    
						
			// Reads the knob's position from the previous frame, because the new one is assigned
			// only after this method returns.
			if(joyTrans.position.y<0.11){
			    isMovingBackWard=true;}
			
			else{
			
			    isMovingBackWard=false;}
		     // Tiers: under 0.04 or backward gives 0.5 with Walk, 0.04 to 0.07 gives 1.5 with
		     // Walk, over 0.07 gives 3 with Run.
		     if (distanceSpeed < 0.04 || isMovingBackWard==true) {
						speed = 0.5f;
						runWalkAnim(1);
			             StaticVariables.IsRotating = true;
				}
				else if (distanceSpeed >= 0.04 && distanceSpeed <=0.07)
				{
					speed = 1.5f;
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

	public void runIdleAnim(){
		
		
		if (StaticVariables.isHorseAnimatingJumporRearUp == false) {
			// The index runs 3, 4, 5, then wraps to 1, so slot 0 is never played.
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
				// The turn is applied per frame: z 0.1 at speed 3 turns 3 degrees each frame.
				player.Rotate(player.up*joyDelta.z*speed*10f);//Rotates the player to the angle it wants this wil becalled Left and Right Controler
			
				if (isMovingBackWard == true) {
					// Backward ignores the tier and moves 10 units per second toward the rear.
					controller.Move(player.TransformDirection(Vector3.forward * Time.deltaTime * 10f *-1f));
				}else{
					// Forward speed is playerSpeed times the tier: 0.5 * 3 = 1.5 units per second.
					controller.Move(player.TransformDirection(Vector3.forward * Time.deltaTime* playerSpeed *speed));
				}
				StaticVariables.isHorseMoving =true;
				
			}
		}
	} 
