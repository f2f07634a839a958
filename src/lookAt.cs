/*
 * Each frame turns this object toward a target chosen by level and animal. It aims at the target's
 * x and z but keeps its own y, so it turns without tilting. For animal 2 the target is the cart in
 * level 4, the destination in level 5 and the pony in level 3. For animal 5 in level 2, once
 * IshitBAg is set, the target is dog_manager's BagDestination.
 */
using UnityEngine;

public class lookAt : MonoBehaviour
{
		void Start ()
		{
		}

		// Update is called once per frame
		void Update ()
		{
				if (StaticVariables.LevelCount == 4 && StaticVariables.AnimalId == 2) {
						transform.LookAt (new Vector3 (horse_manager.Instance.CartTarget.transform.position.x, transform.position.y, horse_manager.Instance.CartTarget.transform.position.z));
				}
				if (StaticVariables.LevelCount == 5 && StaticVariables.AnimalId == 2) {

						transform.LookAt (new Vector3 (horse_manager.Instance.levelFiveHorsedestnation.transform.position.x, transform.position.y, horse_manager.Instance.levelFiveHorsedestnation.transform.position.z));
				}
				if (StaticVariables.AnimalId == 5 && StaticVariables.LevelCount == 2 && StaticVariables.IshitBAg == true) {
						transform.LookAt (new Vector3 (dog_manager.Instance.BagDestination.transform.position.x, transform.position.y, dog_manager.Instance.BagDestination.transform.position.z));
				}

				if (StaticVariables.LevelCount == 3 && StaticVariables.AnimalId == 2) {
						transform.LookAt (new Vector3 (horse_manager.Instance.PonyHorse.transform.position.x, transform.position.y, horse_manager.Instance.PonyHorse.transform.position.z));
				}
		}
}
