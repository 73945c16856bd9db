using UnityEngine;

// A thief car: busted when the bike comes within catching distance of it.
public class BustedLogic : MonoBehaviour
{
    public GameObject bike;
    public GameObject Manager;
    public float catchingDistance = 5;

    void Update()
    {
        if (Vector3.Distance(transform.position, bike.transform.position) < catchingDistance)
        {
            Manager.GetComponent<ScriptManager>().Cars.Remove(gameObject);
            Destroy(gameObject);
        }
    }
}
