/*
 * Turns on the winFX object when a collider tagged "Player" enters this trigger.
 */
using UnityEngine;

public class winloss : MonoBehaviour
{
    public GameObject winFX;


    public void OnTriggerEnter(Collider other)
    {

        if (other.gameObject.tag == "Player")
        {
            winFX.SetActive(true);
        }
    }
}
