/*
 * Sells a shop object against MoneyHoneyPlayer's levelCash. Each frame, the price tags turn the
 * chosen color when the cash covers the price text, and red when it does not. On player contact it
 * pauses time, shows the change or moneyless object, deducts the price when affordable, and shows
 * an ad.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;

public class ShopItem : MonoBehaviour
{
    public TextMeshProUGUI price;
    public GameObject[] priceTag;
    Rigidbody rb;
    public Color color;
    public GameObject moneyless;
    public GameObject change;
    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody>();
    }


    // Update is called once per frame
    void Update()
    {
        // The price is parsed from the displayed text every frame, so that text must hold only an
        // integer.
        if (MoneyHoneyPlayer.instance.levelCash >= int.Parse(price.text))
        {
            for (int i = 0; i <= priceTag.Length - 1; i++)
            {
                priceTag[i].GetComponent<MeshRenderer>().material.color = color;
            }
            gameObject.GetComponent<BoxCollider>().enabled = true;

        }
        else
        {
            for (int i = 0; i <= priceTag.Length - 1; i++)
            {
                priceTag[i].GetComponent<MeshRenderer>().material.color = Color.red;
            }
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            if (MoneyHoneyPlayer.instance.levelCash >= int.Parse(price.text))
            {
                // With timeScale at 0, the 0.1 s WaitForSeconds in wait() does not elapse until
                // time resumes, so the object is destroyed only after that.
                Time.timeScale = 0;
                change.SetActive(true);
                MoneyHoneyPlayer.instance.levelCash -= int.Parse(price.text);
                StartCoroutine(wait());

                AndroidUnity.Instance.ShowAd();

            }
            else
            {
                Time.timeScale = 0;
                moneyless.SetActive(true);

                AndroidUnity.Instance.ShowAd();
            }
            Debug.Log("" + MoneyHoneyPlayer.instance.levelCash);
        }

    }
    IEnumerator wait()
    {
        yield return new WaitForSeconds(0.1f);
        Destroy(transform.gameObject);
    }
}
