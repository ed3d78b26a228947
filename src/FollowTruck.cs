using UnityEngine;

public class FollowTruck : MonoBehaviour {
    private Transform target;
	// Use this for initialization
	void Start () {
        // Cached once, so the object follows the top of its hierarchy even if that is later
        // re-parented.
        target = this.transform.root;
    }
	
	// Update is called once per frame
	void Update () {
        // Follows the root on X and Z but keeps its own height.
        transform.position =new Vector3(target.position.x, transform.position.y,target.position.z);
	}
}
