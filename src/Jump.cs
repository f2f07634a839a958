using UnityEngine;
using System.Collections;

/// <summary>
/// Jump for the active animal. It is triggered by the UI button or by a touch ray that hits an
/// object tagged "JumpBtn".
/// </summary>
public class Jump : MonoBehaviour {
	
	private bool isJumped = false;
	private CharacterController controller;                           // for the jump to enable
	private RaycastHit hit;

    private Ray ray;


    public Transform Player;


    // Use this for initialization
	void Start () {
        // Bound once at start to the animal chosen by AnimalId, 1-based.
        Player = GameManager.Instance.Animals[StaticVariables.AnimalId-1].transform;
        controller = Player.GetComponent<CharacterController>();


    

    }
	// Update is called once per frame
	void Update () {



        if (isJumped) {
			// Extra lift of 3 units per second for as long as the Jump clip plays.
			controller.Move(Vector3.up * 3 * Time.deltaTime) ;
		}

        // for single fingure  instead of  Input.GetMouseButton(0)



        if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
        {

            // Only the first touch is read, and only on the frame it begins, so holding a finger
            // down does not repeat the jump.
            if (Input.touchCount > 0) // fot his finger touch,  Input.touchCount > 1 this use for multifinger touch
            {
                Touch touch = Input.touches[0];
                if (touch.phase == TouchPhase.Began)
                {
                    OnTouchBegan(touch.position);
                }
            }
        }
       
    }
    #region jump button call

    private void OnTouchBegan(Vector3 screenPos)
    {
        Ray ray = Camera.main.ScreenPointToRay(screenPos);
        RaycastHit hit;

        if (Physics.Raycast(ray, out hit))
        {
            if (hit.collider.gameObject.tag == "JumpBtn" )
            {
                
                JumpAnimation();
            }
        }
    }
    #endregion



    /***********jump function*****/
    public void JumpAnimation()
    {
        // A tap during the clip starts the jump's timing again: the earlier jump's end is dropped.
        StopAllCoroutines();
        isJumped = true;
        Player.GetComponent<CharacterMotor>().inputJump=true;
        // Gravity is 10 during the jump clip. After it, gravity is 500 for 0.25 seconds to pull
        // the animal down quickly, then goes back to 10.
        Player.GetComponent<CharacterMotor>().movement.gravity = 10f;
        StaticVariables.isHorseAnimatingJumporRearUp = true;
        Player.animation.Play("Jump");
        StartCoroutine(IdleAnimation());
    }

    /******Idle Animation*******/
    IEnumerator IdleAnimation()
    {
        // Waits for the Jump clip's length, so the clip named "Jump" must exist on the animation
        // component.
        yield return new WaitForSeconds(Player.animation["Jump"].length);
        isJumped = false;
        StaticVariables.isHorseAnimatingJumporRearUp = false;
        Player.GetComponent<CharacterMotor>().inputJump = false;
        Player.GetComponent<CharacterMotor>().movement.gravity = 500;

        // Gravity restore is timed on scaled time; while paused it keeps the 500 value.
        StartCoroutine(Gravityoutine());
        Player.animation.Play("Idle");
        
    }


    /**********Gravit******/
    IEnumerator Gravityoutine()
    {
        yield return new WaitForSeconds(0.25f);
        Player.GetComponent<CharacterMotor>().movement.gravity = 10;
    }
}
