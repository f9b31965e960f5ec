using UnityEngine;

/// <summary>
/// Destroys the parent object on player contact, so this must sit on a child.
/// </summary>
public class PowerUp : MonoBehaviour
{
    Rigidbody rb;
    // Start is called before the first frame update
    void Start()
    {
        rb=GetComponent<Rigidbody>();
    }
    private void OnTriggerEnter(Collider other) {
        if (other.gameObject.tag == "Player")
        {
            Destroy(transform.parent.gameObject);
        }
        
    }
}
