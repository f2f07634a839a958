/*
 * Lets a hunter shoot the player: each frame it finds the first collider on the sight layers
 * within 20 units of the Player-tagged object. On each 0.5-second tick of a Timer it spawns, it
 * lowers health and the health bar. When the bar reaches zero it plays the death animation, and a
 * coroutine shows the fail screen and stops time.
 */
using UnityEngine;
using System.Collections;

public class distance_checker : MonoBehaviour {
public Transform player;
public LayerMask m_SightLayers;
public Collider[] colliders;
public bool IsDead=false;
public GameObject prefab_timer;
public GameObject bloodSplatters;
 Timer AK47FireTimer;
public float k;
public float i = 4;
private float dis = 20;
	private float radius = 20; 

	// Use this for initialization
	void Start () {
		// Instantiates prefab_timer, which must carry a Timer component.
		AK47FireTimer = CreateTimer (0.5f);
		AK47FireTimer.StartTimer ();

		}
	Timer CreateTimer(float delay_)
	{
		GameObject obj_timer = (GameObject)Instantiate (prefab_timer, Vector3.zero, Quaternion.identity);
		Timer script_timer = obj_timer.GetComponent<Timer> ();
		script_timer.SetTimeDuration (delay_);
		return script_timer;
	}
	IEnumerator TimeScaleEnd() {
		// WaitForSeconds follows scaled time, so the four seconds pass before timeScale is set to
		// 0.
		yield return new WaitForSeconds (4);
GameManager.Instance.objectice_Image.SetActive(true);
						GameManager.Instance.LevelFail.SetActive (true);
						GameManager.Instance.okFail.SetActive (true);
						GameManager.Instance.buttons.SetActive (false);
						GameManager.Instance.RestartBtn.SetActive (true);
						GameManager.Instance.JumpBtn.SetActive (false);
	
		Time.timeScale = 0f;
		}

	// Update is called once per frame
	void Update () {
		player = GameObject.FindGameObjectWithTag ("Player").transform;
		colliders = Physics.OverlapSphere(GameObject.FindGameObjectWithTag ("Player").transform.position, radius , m_SightLayers);

		if (colliders.Length > 0) {
						// Only the first collider found is treated as the shooter.
						var  obj =colliders [0].gameObject;
						dis = Vector3.Distance(obj.transform.position,GameObject.FindGameObjectWithTag("Player").transform.position);

						if (dis < 20 && obj.GetComponent<Hunter_Status>().Alive == true) {
								if(AK47FireTimer.Toggle()==true){
								if (StaticVariables.HealthCount >= 0 && GameManager.Instance.Healthbar.fillAmount != 0 && IsDead == false) {
										StaticVariables.HealthCount = StaticVariables.HealthCount - 1; 
										// The bar loses i / health per shot, so later shots take
										// more: at 99 health, 4 / 99 is about 0.04.
										k = i / StaticVariables.HealthCount;
										GameManager.Instance.Healthbar.fillAmount = GameManager.Instance.Healthbar.fillAmount - k; 
		
										obj.transform.LookAt(player.transform.position); 
										obj.animation.Play("Shot_Rifle");
										AudioScript.Instance.Ak47Shot();
										
								}

									// IsDead makes the death handling run only once.
									if (GameManager.Instance.Healthbar.fillAmount == 0 && IsDead == false ) {
										AdMob.showInterstitial();
										
										// Animal 4 gets no death animation or camera switch here.
										if(StaticVariables.AnimalId == 1 || StaticVariables.AnimalId == 2 || StaticVariables.AnimalId == 3 || StaticVariables.AnimalId == 5 )
										{
											player.GetComponentInParent<Animation>().Play("Death");
											GameObject.Find ("Main Camera").GetComponent<SmoothFollowOld> ().enabled = false;
											GameObject.Find ("Main Camera").GetComponent<CameraRotation> ().enabled = true;

										}


										
										
										IsDead = true;
										StartCoroutine (TimeScaleEnd ());


								}
						}

				}

						// Distance is measured to the hunter's position while the sphere tests its
						// collider, so it can exceed 20; at exactly 20 neither branch runs.
						if (dis > 20 && obj.GetComponent< Hunter_Status>().Alive == true) {
								print ("idle");
								obj.animation.Play ("Idle");
						}
				}

		}
		
	}
