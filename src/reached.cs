/*
 * Ends the run when this object's trigger meets a "goal" collider. It clears canPlay, hides the
 * slider, sets the animator to idle, and then shows the pop objects and the win panel in timed
 * steps. playerfail plays the fail sound at once and shows the loss panel two seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class reached : MonoBehaviour
{
    public static reached instance;
    public GameObject  sliderholder;
    public Animator animator;
    public Slider progressSlider;
    public GameObject finalline, winpanel, losspanel, pop,pop1;
    public bool isCash;
    public bool canPlay;

    void Start()
    {
        pop.SetActive(false);
        pop1.SetActive(false);
        winpanel.SetActive(false);
        losspanel.SetActive(false);
        canPlay = true;
        // The Animator is looked up from the children at start, replacing any one assigned in the
        // Inspector.
        animator = GetComponentInChildren<Animator>();

        
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("goal"))
        {
            canPlay = false;
            sliderholder.SetActive(false);
            // Both walk flags are cleared so that idle is the only one of these three set.
            animator.SetBool("happywalk", false);
            animator.SetBool("sadwalk", false);
            animator.SetBool("idle", true);
            StartCoroutine(onwinpanel());
        }

    }
    IEnumerator onwinpanel()
{
    yield return new WaitForSeconds(0.5f);
    pop.SetActive(true);
    pop1.SetActive(true);
    yield return new WaitForSeconds(1f);
    winpanel.SetActive(true);
     if (AudioManager.instance)
    {
        AudioManager.instance.Play("LevelCom");
        UiManager.instance.Vibrations();
    }
               

}

    public void playerfail()
    {
        StartCoroutine(onlosspanel());
        if (AudioManager.instance)
        {
            AudioManager.instance.Play("LevelFail");
            UiManager.instance.Vibrations();
        }
    }
    IEnumerator onlosspanel()
{
    yield return new WaitForSeconds(2f);
    losspanel.SetActive(true);
}







}
