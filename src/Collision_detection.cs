/*
 * Reacts to the player's physics contacts according to the other object's tag. It awards points,
 * plays sounds, hides or knocks over objects, and sets flags on the GameManager, dog_manager,
 * horse_manager and Lion_Manager singletons that drive level progress. Coroutines hold the delayed
 * steps: restoring struck humans after 10 seconds, hiding hunters after 2, and ending the game 3
 * seconds after a hurdle hit. Each frame, Update also switches a nearby object on m_SightLayers
 * between Run and Walk by its distance from the player.
 */
using UnityEngine;
using System.Collections;

public class Collision_detection : MonoBehaviour {
	public Transform player;
	public GameObject bloodSplatters;
	public GameObject healthbar;
	public LayerMask m_SightLayers;
	public Collider[] colliders;
	/// <summary>
	/// Guards the hurdle branch so the game-over sequence starts at most once for this component.
	/// </summary>
	private bool OneTime = true;
	/// <summary>
	/// Sphere radius for the sight check in Update; the Run threshold there uses the same 10.
	/// </summary>
	float radius = 10;
	// Use this for initialization
	void Start ()
	{
		
	}
	/// <summary>
	/// Waits 2 seconds so the hunter's death animation can play before the object is hidden; the
	/// null check covers the object being destroyed in the meantime.
	/// </summary>
	IEnumerator InactiveHunter (GameObject obj)
	{
		yield return new WaitForSeconds(2);
		if (obj != null) {
			obj.SetActive (false);
		}
	}
	/// <summary>
	/// Waits 3 scaled seconds, then shows the failure UI and sets Time.timeScale to 0, which also
	/// freezes any later scaled waits.
	/// </summary>
	IEnumerator CheetahDethHurdle ()
	{
		yield return new WaitForSeconds (3);
		StaticVariables.IsGameOver=true;
		StaticVariables.isHorseAnimatingJumporRearUp = false;
		GameManager.Instance.objectice_Image.SetActive (true);
		GameManager.Instance.LevelFail.SetActive (true);
		GameManager.Instance.RestartBtn.SetActive (true);
		GameManager.Instance.okFail.SetActive (true);
		Time.timeScale = 0;
	}
	IEnumerator killAllhuters ()
	{
		yield return new WaitForSeconds (1);
		GameManager.Instance.objectice_Image.SetActive (false);
		GameManager.Instance.CageOpenKillAllHunter.SetActive (false);
	}
	/// <summary>
	/// Restores a struck human: after t seconds its path mover is restarted and the object
	/// reactivated. The coroutine runs on this component, so the human being inactive does not stop
	/// it.
	/// </summary>
	IEnumerator InvokeRoutine (Collision colli,float t)
	{
		yield return new WaitForSeconds (t);
		colli.gameObject.GetComponentInParent<hoMove>().moveToPath = true;
		colli.gameObject.GetComponentInParent<hoMove>().Move();
		colli.gameObject.SetActive (true);
	}
	void OnCollisionEnter(Collision col)
	{
		// Tags are tested with independent ifs, not else-if, so a branch that retags the object
		// can make a later branch see the new tag.
		if (col.gameObject.tag == "humans") 
		{
			AudioScript.Instance.EnemySound();
			Lion_Manager.Instance.PointScoreCounter(10);
			player = GameObject.FindGameObjectWithTag ("Player").transform;
			GameManager.Instance.ScoreCounter ();
			col.gameObject.SetActive (false);
			// The human comes back after 10 seconds through InvokeRoutine; the blood effect is
			// destroyed after half a second.
			StartCoroutine (InvokeRoutine(col,10f));
			GameObject bloodEffect = Instantiate(bloodSplatters,col.transform.position,Quaternion.identity) as GameObject;
			Destroy(bloodEffect,0.5f);
		}
		// IsAlreadyHit makes each vehicle score once. The first hit makes its rigidbody
		// non-kinematic, stops its path and pushes it along world X with a force of 100.
		if (col.gameObject.tag == "bus" && !col.gameObject.GetComponent<IsAlreadyhitScript> ().IsAlreadyHit) 
		{
			col.gameObject.GetComponentInChildren <WheelRotationScript>().enabled=false;
			AudioScript.Instance.CrashSound();
			Lion_Manager.Instance.PointScoreCounter(15);
			col.gameObject.GetComponent<Rigidbody> ().isKinematic = false;
			col.gameObject.GetComponentInParent<hoMove>().Stop();
			col.gameObject.GetComponent<Rigidbody> ().AddForce (Vector3.right * 100);
			col.gameObject.GetComponent<IsAlreadyhitScript> ().IsAlreadyHit = true;
		}
		if (col.gameObject.tag == "bomb") {
			dog_manager.Instance.IsBomFound=true;
		}
		if (col.gameObject.tag == "Des") {
			horse_manager.Instance.IsReached=true;
		}
		if (col.gameObject.tag == "Idiotmen")
		{
			col.gameObject.SetActive(false);
			dog_manager.Instance.IsManKilled=true;

			GameObject bloodEffect = Instantiate(bloodSplatters,col.transform.position,Quaternion.identity) as GameObject;
			Destroy(bloodEffect,0.5f);
		}
		if (col.gameObject.tag == "Thief") {
			col.gameObject.SetActive (false);
			GameObject bloodEffect = Instantiate(bloodSplatters,col.transform.position,Quaternion.identity) as GameObject;
			Destroy(bloodEffect,0.5f);
			dog_manager.Instance.ThiefScoring();
		}
		if (col.gameObject.tag == "bag") {
			StaticVariables.IshitBAg=true;
			// Parenting with worldPositionStays false, then snapping to BagPos, carries the bag on
			// the active animal; disabling its collider keeps it from firing this branch again.
			col.gameObject.transform.SetParent (GameManager.Instance.Animals [StaticVariables.AnimalId - 1].transform,false);
			col.transform.position=dog_manager.Instance.BagPos.transform.position;
			col.gameObject.GetComponent<BoxCollider>().enabled=false;
			dog_manager.Instance.CallLevel2SecondObjectiveScreen();
			dog_manager.instance.ChangeArrowTargetOnBagHit();
		}
		if (col.gameObject.tag == "BagDes") {
			dog_manager.Instance.ParkingGlow.SetActive(false);
			dog_manager.Instance.IsBagAtDestination=true;
			dog_manager.Instance.Pointer.SetActive(true);
		}
		if (col.gameObject.tag == "capsule") {
			horse_manager.Instance.IsAttachedToCart = true;
			horse_manager.Instance.CartTohide.SetActive (false);
			horse_manager.Instance.HorseWithCartShow.SetActive (true);
			horse_manager.Instance.HorsetoHide.SetActive (false);
			horse_manager.Instance.CompletionLevelOfHorse ();
		}
		// Only the first hurdle hit counts. Animals 1 and 2 also play Death and swap the follow
		// camera for the orbiting CameraRotation, and every animal reaches the game-over
		// coroutine.
		if (col.gameObject.tag == "hurdlePipe" && OneTime==true) {
			OneTime=false;
			GameManager.Instance.buttons.SetActive (false);
			col.gameObject.GetComponent<Rigidbody>().useGravity=true;
			GameManager.Instance.JumpBtn.SetActive(false);
			if(col.gameObject.transform.parent != null)
			{
				col.gameObject.GetComponentInParent<Animation> ().Stop ();
			}
			col.transform.SetParent(null);
			if (StaticVariables.AnimalId == 1 || StaticVariables.AnimalId == 2) {
				AdMob.showInterstitial();
				StaticVariables.IsPlayerDead = true;
				// player is assigned in Update every frame, so it is set before a collision
				// arrives.
				player.GetComponentInParent<Animation> ().Play ("Death");
				GameObject.Find ("Main Camera").GetComponent<SmoothFollowOld> ().enabled = false;
				GameObject.Find ("Main Camera").GetComponent<CameraRotation> ().enabled = true;
			}
			StartCoroutine (CheetahDethHurdle ());
		}
		if (col.gameObject.tag == "Deer") {
			// The 20-point bonus applies only when AnimalId and LevelCount are both 2. The animal
			// is flagged dead and its path stopped before it is hidden.
			if(StaticVariables.AnimalId==2&&StaticVariables.LevelCount==2){
				Lion_Manager.Instance.PointScoreCounter(20);
			}
			col.gameObject.GetComponent<DeerNdWolfDeadCheck>().isDead=true;
			AudioScript.Instance.DeerDeathSound();
			Lion_Manager.Instance.ScoreCounterDeer ();
			col.gameObject.GetComponentInParent<hoMove>().Stop();
			col.gameObject.SetActive (false);
			GameObject bloodEffect = Instantiate(bloodSplatters,col.transform.position,Quaternion.identity) as GameObject;
			Destroy(bloodEffect,0.5f);
		}
		if (col.gameObject.tag == "Wolf") {
			if(StaticVariables.AnimalId==2&&StaticVariables.LevelCount==2){
				Lion_Manager.Instance.PointScoreCounter(20);
			}
			col.gameObject.GetComponent<DeerNdWolfDeadCheck>().isDead=true;
			Lion_Manager.Instance.ScoreCounterWolf ();
			col.gameObject.GetComponentInParent<hoMove>().Stop();
			col.gameObject.SetActive (false);
			GameObject bloodEffect = Instantiate(bloodSplatters,col.transform.position,Quaternion.identity) as GameObject;
			Destroy(bloodEffect,0.5f);
		}
		// This branch retags the object "car" but sets IsAlreadyHit first, so the "car" branch
		// below skips it in this same call and on later hits.
		if (col.gameObject.tag == "Truck" && !col.gameObject.GetComponent<IsAlreadyhitScript> ().IsAlreadyHit) {

			if(StaticVariables.AnimalId==2&&StaticVariables.LevelCount==2){
				Lion_Manager.Instance.PointScoreCounter(20);
			}
			GameManager.Instance.Attackbtn.SetActive(false);
			GameManager.Instance.huntScoreCounter ();
			col.gameObject.GetComponent<Rigidbody>().isKinematic=false;
			col.gameObject.GetComponentInParent<hoMove>().Stop();
			col.gameObject.GetComponent<Rigidbody>().AddForce (Vector3.right*100);
			// The hunter is found by child name, detached, given a rigidbody so physics moves it,
			// and hidden 2 seconds later by InactiveHunter.
			GameObject hunterMan=col.transform.FindChild("hunterPrefab").gameObject;
			AudioScript.Instance.EnemySound();
			hunterMan.AddComponent<Rigidbody>();
			hunterMan.transform.SetParent(null);
			hunterMan.animation.Play("Death");

			StartCoroutine(InactiveHunter(hunterMan));
			hunterMan.GetComponent<Hunter_Status>().Alive=false;
			col.gameObject.tag="car";

			GameManager.Instance.PlayerCollide=GameManager.Instance.PlayerCollide+1;
			col.gameObject.GetComponent<IsAlreadyhitScript>().IsAlreadyHit=true;
		}
		if (col.gameObject.tag == "cagePony") {
			horse_manager.Instance.POnyCage.SetActive(false);
			horse_manager.Instance.IsPonyCageOpened =true;
			horse_manager.Instance.CompletionLevelOfHorse ();
		}
		if (col.gameObject.tag == "cage") {
			GameManager.Instance.CageOutsideCheeta.SetActive(false);
			GameManager.Instance.IsCheetaCageOpened=true;
		}
		if (col.gameObject.tag == "car" && !col.gameObject.GetComponent<IsAlreadyhitScript> ().IsAlreadyHit) {

			AudioScript.Instance.CrashSound();
			Lion_Manager.Instance.PointScoreCounter(10);
			col.gameObject.GetComponent<Rigidbody>().isKinematic=false;
			col.gameObject.GetComponentInParent<hoMove>().Stop();
			col.gameObject.GetComponent<Rigidbody>().AddForce (Vector3.right*100);
			col.gameObject.GetComponent<IsAlreadyhitScript> ().IsAlreadyHit = true;
			
		}
		if (col.gameObject.tag == "hunter") {
			if(StaticVariables.AnimalId==2&&StaticVariables.LevelCount==2){
				Lion_Manager.Instance.PointScoreCounter(20);
			}
			GameManager.Instance.huntScoreCounter ();
			AudioScript.Instance.EnemySound();
			// Destroy takes effect after the current frame, so col.transform is still readable for
			// the blood effect below.
			Destroy(col.gameObject);
			
			GameManager.Instance.Attackbtn.SetActive(false);
			GameObject bloodEffect = Instantiate(bloodSplatters,col.transform.position,Quaternion.identity) as GameObject;
			Destroy(bloodEffect,0.5f);
		}
		if (col.gameObject.tag == "level2") {
			GameManager.Instance.IsCollide=true;
			GameManager.Instance.JumpBtn.SetActive(false);
			GameManager.Instance.CompletionLevel();
		}
		if (col.gameObject.tag == "finish") {
			horse_manager.Instance.finished=true;
			GameManager.Instance.JumpBtn.SetActive(false);
		}
		if (col.gameObject.tag == "signals" && !col.gameObject.GetComponent<IsAlreadyhitScript> ().IsAlreadyHit) {
			Lion_Manager.Instance.PointScoreCounter(15);
			AudioScript.Instance.SignailSound();
			col.gameObject.GetComponent<Rigidbody>().isKinematic=false;
			col.gameObject.GetComponent<IsAlreadyhitScript>().IsAlreadyHit=true;
		}
		
	}
	/// <summary>
	/// Trigger contacts handle only "level2", doing the same as its collision branch, so the level
	/// ends whether that object is a trigger or a solid collider.
	/// </summary>
	void OnTriggerEnter(Collider other){
		if (other.gameObject.tag == "level2") {
			GameManager.Instance.IsCollide=true;
			GameManager.Instance.JumpBtn.SetActive(false);
			GameManager.Instance.CompletionLevel();
		}
		
	}

	// Update is called once per frame
	void Update ()
	{		
		player = GameObject.FindGameObjectWithTag ("Player").transform;
		// Only colliders[0] is used, which is not necessarily the nearest. For example, at
		// distance 8 it plays Run and at 12 Walk; at 10.5 neither branch runs, so the current clip
		// continues.
		colliders = Physics.OverlapSphere(GameObject.FindGameObjectWithTag ("Player").transform.position,radius,m_SightLayers);
		if (colliders.Length > 0) {
			GameObject objGo=colliders[0].gameObject;
			float Distance=Vector3.Distance(objGo.transform.position,GameObject.FindGameObjectWithTag ("Player").transform.position);
			if(Distance<=10)
			{
				objGo.animation.Play("Run");
			}
			if(Distance>11)
			{
				objGo.animation.Stop("Run");
				objGo.animation.Play("Walk");
			}
		}
	}
}
