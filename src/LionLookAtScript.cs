/*
 * Turns its object each frame to face TargetObject[LevelCount - 1] on levels 1 and 2, keeping its
 * own height so only the yaw changes. On levels 3 to 5, Start disables the object instead.
 */
using UnityEngine;

public class LionLookAtScript : MonoBehaviour
{

    public GameObject[] TargetObject;
    // Use this for initialization
    void Start()
    {

        if (StaticVariables.LevelCount == 3 || StaticVariables.LevelCount == 4 || StaticVariables.LevelCount == 5 )
        {
            this.gameObject.SetActive(false);
        }
   

    }

    // Update is called once per frame
    void Update()
    {

        if (StaticVariables.LevelCount == 1 || StaticVariables.LevelCount == 2)
        {
            transform.LookAt(new Vector3(TargetObject[StaticVariables.LevelCount - 1].transform.position.x, transform.position.y, TargetObject[StaticVariables.LevelCount - 1].transform.position.z));
        }
    }
}
