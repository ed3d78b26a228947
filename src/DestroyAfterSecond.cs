using UnityEngine;

public class DestroyAfterSecond : MonoBehaviour
{
    private float destroyAfter = 1;
    // Use this for initialization
    void Start()
    {
        // destroyAfter is in seconds, so the object is removed one second after it spawns.
        Destroy(gameObject, destroyAfter);
    }

    // Update is called once per frame
    void Update()
    {
         
    }
}
