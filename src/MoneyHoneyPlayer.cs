/*
 * Drives the runner character. Once PlayGame starts the spline follower, Update turns sideways
 * touch drags into a clamped offset along the spline. Every frame it also maps levelCash to a tier
 * that shows or hides career outfit pieces, money props, bags and the status gauge. OnTriggerEnter
 * is where cash and outfits change: pickups, career figures, operation objects and outfit tags
 * edit levelCash, Dresses or otherPlayers, and Update then reads levelCash. The popup windows
 * freeze time and set pause, which blocks steering until the matching Close method runs. A Finish
 * trigger sets isComplete, which stops Update's steering and tier work before the finish camera
 * and the level-complete call.
 */
using Dreamteck.Splines;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MoneyHoneyPlayer : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so other scripts can reach the player through this static only after this
    /// object's Awake has run; a second instance would overwrite it.
    /// </summary>
    public static MoneyHoneyPlayer instance;
    public GameObject MoneyParent;
    public Animator[] PlayerAnim;
    public SplineFollower spline;
    public GameObject taptostart;
    public GameObject plus2Text;
    public GameObject plus5Text;
    public GameObject plus10Text;
    public GameObject minus10Text;
    public GameObject minus2Text;
    public GameObject minus5Text;
    public GameObject plus20Text;
    public GameObject minus20Text;
    /// <summary>
    /// Outfit pieces in slot groups: 0–6 for the bottom tags, 23–28 for the top tags, 29–32 for the
    /// shoe tags and 33–36 for the dress tags, so at least 37 entries are needed.
    /// </summary>
    public GameObject[] Dresses;
    /// <summary>
    /// The career tags in OnTriggerEnter use indices 0–8 (astronaut 0 through thief 8), so each
    /// career needs its own entry here for its figure to appear.
    /// </summary>
    public GameObject[] otherPlayers;
    public GameObject[] Astronault;
    public GameObject[] CEO;
    public GameObject[] FootballP;
    public GameObject[] Judge;
    public GameObject[] NBA;
    public GameObject[] President;
    public GameObject[] Rapper;
    public GameObject[] Swat;
    public GameObject[] Thief;
    /// <summary>
    /// The tier loops in Update index this from 0 to 60, so it must hold at least 61 entries or
    /// those loops throw.
    /// </summary>
    public GameObject[] CareerMoney;
    public GameObject[] bag;
    public ParticleSystem cashParticleWin;
    public ParticleSystem cashParticleLoose;
    public ParticleSystem DressChangeParticle;
    public ParticleSystem waterfx;
    public ParticleSystem mudfx;
    public TextMesh statusText;
    public Text totalCash;
    public Image gaugeImg;
    public int TotalCash;
    /// <summary>
    /// Cash for the current run. Start and PlayGame reset it to 0, OnTriggerEnter and CashWait
    /// change it, and Update reads it every frame to pick the outfit tier.
    /// </summary>
    public int levelCash;
    public bool isCash;
    public bool allBody;
    public bool firsttouch;
    /// <summary>
    /// Set by GameFinishWait; once true, Update skips both steering and the tier logic.
    /// </summary>
    private bool isComplete = false;
    /// <summary>
    /// Screen x of the pointer at the moment PlayGame ran.
    /// </summary>
    public float startpoint;
    /// <summary>
    /// Starting local height, captured in Start.
    /// </summary>
    public float yvalue;
    float mousex = 0f;
    /// <summary>
    /// Accumulated sideways offset given to the spline follower; x stays within -8..8, and y and z
    /// stay 0.
    /// </summary>
    Vector3 direction;
    public GameObject CamFollow;
    public GameObject finishCam;
    public GameObject finishGirl;
    public GameObject HitWindow;
    public GameObject BadWindow;
    public GameObject MoneyLessWindow;
    public GameObject ChangeSucessWindow;
    /// <summary>
    /// True while a popup window is open; Update ignores steering input while it is set.
    /// </summary>
    public bool pause = false;

    #region Awake ,start  ,fingerdown & fingerup
    private void Awake()
    {
        instance = this;

    }

    /// <summary>
    /// Puts the player in a standing pre-run state. Speed 0 keeps the follower still until
    /// PlayGame, the gauge is empty, all effects are stopped, and the follow camera is active
    /// instead of the finish camera.
    /// </summary>
    private void Start()
    {
        mousex = 0f;
        isComplete = false;
        firsttouch = true;
        yvalue = transform.localPosition.y;
        levelCash = 0;
        spline.followSpeed = 0f;
        gaugeImg.fillAmount = 0f;
        cashParticleWin.Stop();
        cashParticleLoose.Stop();
        DressChangeParticle.Stop();
        mudfx.Stop();
        waterfx.Stop();
        CamFollow.SetActive(true);
        finishCam.SetActive(false);
        finishGirl.SetActive(false);
    }
    /// <summary>
    /// Starts the run: records the pointer's screen x, enables the follower at speed 8, starts the
    /// walk animation and shows the red status with a near-empty gauge. levelCash is zeroed again
    /// here, so every run begins at 0.
    /// </summary>
    public void PlayGame()
    {
       startpoint = (Input.mousePosition.x) ;
        mousex = 0f;
        spline.enabled = true;
        PlayerAnim[0].SetBool("walk", true);
        taptostart.SetActive(false);
        firsttouch = false;
        spline.followSpeed =8f;
            statusText.text = "负债";
            statusText.color = Color.red;
            gaugeImg.color = Color.red;
            gaugeImg.fillAmount = 0.01f;
            levelCash = 0;

    }
    #endregion
    /// <summary>
    /// Runs two independent jobs each frame: steering from touch drags, and the cash-tier display.
    /// The cash label is refreshed first and unconditionally, so it keeps showing levelCash with a
    /// "$" suffix even after the run completes.
    /// </summary>
    void Update()
    {
        totalCash.text = levelCash.ToString() + "$";
        if (Input.touchCount > 0)
        {
            if (!isComplete && !pause)
            {
                // Only a moving first touch steers; a stationary or just-begun touch leaves the
                // offset unchanged.
                if (Input.GetTouch(0).phase == TouchPhase.Moved)
                {
                    PlayerAnim[0].SetBool("walk", true);
                    // The Mouse X delta is scaled by 5 and converted with Deg2Rad (about 0.01745).
                    // For example, a delta of 2 gives 5 × 2 × 0.01745 ≈ 0.17 units of sideways
                    // shift for this frame.
                    mousex = 5 * (Input.GetAxis("Mouse X"))*Mathf.Deg2Rad;
                    Debug.Log(mousex);
                    spline.followSpeed = 8f;
                    // The per-frame step is clamped to ±8, and then the accumulated offset is
                    // clamped again. Repeated drags therefore cannot push the player more than 8
                    // units to either side of the spline.
                    mousex = Mathf.Clamp(mousex, -8f, 8f);
                    direction = direction + new Vector3(mousex, 0, 0);
                    direction = new Vector3(Mathf.Clamp(direction.x, -8f, 8f), 0f, 0f);
                    spline.motion.offset = direction;
                }
            }
        }
        #region All Careers

        // The three ifs below are independent of the else-if chain and run before it. When both
        // touch the same object in one frame, the chain's SetActive call is the one that stays.
        if (!isComplete)
        {
            // Negative cash saves ChangeDress as 0, shows the red status with a small gauge, and
            // hides every bag, all money props 0–60 and every career figure.
            if (levelCash < 0)
            {
                PlayerPrefs.SetInt("ChangeDress", 0);
                statusText.text = "负债";
                statusText.color = Color.red;
                gaugeImg.color = Color.red;
                gaugeImg.fillAmount = 0.03f;
                for (int i = 0; i <= bag.Length-1; i++)
                {
                    bag[i].SetActive(false);
                }

                for (int i = 0; i <= 60; i++)
                {
                    CareerMoney[i].SetActive(false);
                }
                for (int i = 0; i <= otherPlayers.Length - 1; i++)
                {
                    otherPlayers[i].SetActive(false);
                }
            }
            // For 151–299 these five pieces are switched off here, but the 150–299 branch of the
            // chain switches them back on in the same frame. Their final state in that range is
            // therefore active.
            if (levelCash > 150 && levelCash < 300)
            {
                Astronault[2].SetActive(false);
                Astronault[4].SetActive(false);
                Rapper[4].SetActive(false);
                Swat[4].SetActive(false);
                Thief[3].SetActive(false);
            }
            // Below 150, including negative values, all money props, bags and career figures are
            // hidden. The chain below has no branch for 100–149, so nothing is shown again in that
            // range.
            if (levelCash < 150)
            {
                for (int i = 0; i <= 60; i++)
                {
                    CareerMoney[i].SetActive(false);
                }
                for (int i = 0; i <= bag.Length - 1; i++)
                {
                    bag[i].SetActive(false);
                }
                for (int i = 0; i <= otherPlayers.Length - 1; i++)
                {
                    otherPlayers[i].SetActive(false);
                }
            }
            // For 2–99 this loop leaves out only CareerMoney[0], but the below-150 block has
            // already hidden it, so every money prop ends hidden. The values 0, 1 and 100–149
            // match no branch in this chain.
            if (levelCash > 1 && levelCash < 100)
            {
                for (int i = 1; i <= 60; i++)
                {
                    CareerMoney[i].SetActive(false);
                }
            }
            else if (levelCash >= 150 && levelCash < 300)
            {
                // The 150–299 tier turns props 7–60 off and then 0–7 on. Because the enabling runs
                // second, index 7 ends active and eight money props show. The gauge uses 0.002 per
                // unit: 150 fills 0.3 of the bar, 299 about 0.6.
                for (int i = 7; i <= 60; i++)
                {
                    CareerMoney[i].SetActive(false);
                }
                for (int i = 0; i <= bag.Length - 1; i++)
                {
                    bag[i].SetActive(true);
                }
                for (int i = 0; i <= 7; i++)
                {
                    CareerMoney[i].SetActive(true);
                }
                statusText.text = "贫穷";
                statusText.color = Color.cyan;
                gaugeImg.color = Color.cyan;
                gaugeImg.fillAmount = levelCash * 0.002f;
                // The career pieces hidden here are exactly the ones the 300–450 branch turns back
                // on. The pieces listed after them are shown again here after the 151–299 cleanup
                // above.
                FootballP[3].SetActive(false);
                CEO[3].SetActive(false);
                Judge[4].SetActive(false);
                NBA[3].SetActive(false);
                Astronault[0].SetActive(false);
                Astronault[1].SetActive(false);
                Thief[0].SetActive(false);
                Thief[1].SetActive(false);
                Swat[0].SetActive(false);
                Swat[1].SetActive(false);
                Swat[2].SetActive(false);
                Rapper[0].SetActive(false);
                Rapper[1].SetActive(false);
                Rapper[2].SetActive(false);
                Astronault[2].SetActive(true);
                Astronault[4].SetActive(true);
                Rapper[4].SetActive(true);
                Swat[4].SetActive(true);
                Thief[3].SetActive(true);
            }
            else if (levelCash >= 300 && levelCash <= 450)
            {
                // The 300–450 tier turns props 20–60 off and then 0–20 on, so 21 props stay
                // active. At 450 the gauge reaches 450 × 0.002 = 0.9.
                for (int i = 20; i <= 60; i++)
                {
                    CareerMoney[i].SetActive(false);
                }
                for (int i = 0; i <= bag.Length - 1; i++)
                {
                    bag[i].SetActive(true);
                }
                for (int i = 0; i <= 20; i++)
                {
                    CareerMoney[i].SetActive(true);
                }
                statusText.text = "贫穷";
                statusText.color = Color.cyan;
                gaugeImg.color = Color.cyan;
                gaugeImg.fillAmount = levelCash * 0.002f;
                // FootballP[1], CEO[1], Judge[1], Judge[2] and NBA[1] are hidden here, and the
                // 451–600 branch shows them again.
                FootballP[1].SetActive(false);
                CEO[1].SetActive(false);
                Judge[1].SetActive(false);
                Judge[2].SetActive(false);
                NBA[1].SetActive(false);
                FootballP[3].SetActive(true);
                CEO[3].SetActive(true);
                Judge[4].SetActive(true);
                NBA[3].SetActive(true);
                Astronault[0].SetActive(true);
                Astronault[1].SetActive(true);
                Thief[0].SetActive(true);
                Thief[1].SetActive(true);
                Swat[0].SetActive(true);
                Swat[1].SetActive(true);
                Swat[2].SetActive(true);
                Rapper[0].SetActive(true);
                Rapper[1].SetActive(true);
                Rapper[2].SetActive(true);
            }
            else if (levelCash > 450 && levelCash <= 600)
            {
                // Reached only for 451–600, because the previous branch's <= 450 catches 450.
                // Props 0–30 end active. The factor rises to 0.003, so 451 gives 1.353; fillAmount
                // is clamped to 0..1, so the bar is full throughout this and every higher tier.
                for (int i = 30; i <= 60; i++)
                {
                    CareerMoney[i].SetActive(false);
                }
                for (int i = 0; i <= bag.Length - 1; i++)
                {
                    bag[i].SetActive(true);
                }
                for (int i = 0; i <= 30; i++)
                {
                    CareerMoney[i].SetActive(true);
                }
                statusText.text = "得体";
                statusText.color = Color.cyan;
                gaugeImg.color = Color.cyan;
                gaugeImg.fillAmount = levelCash * 0.003f;
                // President[3] and the index-0 pieces of four careers are hidden here; the 601–800
                // branch turns them back on.
                President[3].SetActive(false);
                FootballP[0].SetActive(false);
                CEO[0].SetActive(false);
                Judge[0].SetActive(false);
                NBA[0].SetActive(false);
                FootballP[1].SetActive(true);
                CEO[1].SetActive(true);
                Judge[1].SetActive(true);
                Judge[2].SetActive(true);
                NBA[1].SetActive(true);
            }
            else if (levelCash >= 600 && levelCash <= 800)
            {
                // The <= 600 test above already matches 600, so this branch runs only for 601–800.
                // It writes ChangeDress = 0 to PlayerPrefs on every frame it applies.
                PlayerPrefs.SetInt("ChangeDress", 0);
                for (int i = 40; i <= 60; i++)
                {
                    CareerMoney[i].SetActive(false);
                }
                for (int i = 0; i <= bag.Length - 1; i++)
                {
                    bag[i].SetActive(true);
                }
                for (int i = 0; i <= 40; i++)
                {
                    CareerMoney[i].SetActive(true);
                }
                statusText.text = "富贵";
                statusText.color = Color.cyan;
                gaugeImg.color = Color.cyan;
                gaugeImg.fillAmount = levelCash * 0.003f;
                // President[1] is hidden here and shown again in the 801–1000 branch; President[3]
                // comes back on.
                President[1].SetActive(false);
                President[3].SetActive(true);
                FootballP[0].SetActive(true);
                CEO[0].SetActive(true);
                Judge[0].SetActive(true);
                NBA[0].SetActive(true);


            }
            else if (levelCash >= 800 && levelCash <= 1000)
            {
                // The 801–1000 tier (800 falls in the branch above) leaves props 0–50 active. This
                // is the only tier that colours the gauge black.
                PlayerPrefs.SetInt("ChangeDress", 0);
                for (int i = 50; i <= 60; i++)
                {
                    CareerMoney[i].SetActive(false);
                }
                for (int i = 0; i <= bag.Length - 1; i++)
                {
                    bag[i].SetActive(true);
                }
                for (int i = 0; i <= 50; i++)
                {
                    CareerMoney[i].SetActive(true);
                }
                statusText.text = "富贵";
                statusText.color = Color.cyan;
                gaugeImg.color = Color.black;
                gaugeImg.fillAmount = levelCash * 0.003f;
                // President[0] is hidden here and shown again once cash passes 1000.
                President[0].SetActive(false);
                President[1].SetActive(true);
            }
            else if (levelCash >= 1000)
            {
                // Applies above 1000, since the <= 1000 test above takes 1000 itself. Every bag
                // and all 61 money props are shown.
                PlayerPrefs.SetInt("ChangeDress", 0);
                for (int i = 0; i <= bag.Length - 1; i++)
                {
                    bag[i].SetActive(true);
                }
                for (int i = 0; i <= 60; i++)
                {
                    CareerMoney[i].SetActive(true);
                }
                statusText.text = "富贵";
                statusText.color = Color.cyan;
                gaugeImg.color = Color.cyan;
                gaugeImg.fillAmount = levelCash * 0.003f;
                President[0].SetActive(true);

            }
        }
        #endregion
    }

    /// <summary>
    /// The four Show methods follow one pattern: freeze scaled time, set pause so Update ignores
    /// steering, open their window and call AndroidUnity.Instance.ShowAd. While timeScale is 0, the
    /// WaitForSeconds delays in the coroutines below also stop counting.
    /// </summary>
    public void ShowHitWindow()
    {
        Time.timeScale = 0f;
        pause = true;
        HitWindow.SetActive(true);
        AndroidUnity.Instance.ShowAd();

    }

    public void ShowBadWindow()
    {
        Time.timeScale = 0f;
        pause = true;
        BadWindow.SetActive(true);
        AndroidUnity.Instance.ShowAd();
    }

    public void ShowMoneyLessWindow()
    {
        Time.timeScale = 0f;
        pause = true;
        MoneyLessWindow.SetActive(true);
        AndroidUnity.Instance.ShowAd();
    }

    public void ShowChangeSuccessWindow()
    {
        Time.timeScale = 0f;
        pause = true;
        ChangeSucessWindow.SetActive(true);
        AndroidUnity.Instance.ShowAd();
    }

    /// <summary>
    /// Each Close method undoes its Show counterpart by clearing pause and restoring timeScale to
    /// 1. If two windows are open, closing one resumes time while the other is still visible.
    /// </summary>
    public void CloseHitWindow()
    {
        pause = false;
        Time.timeScale = 1f;
        HitWindow.SetActive(false);
    }

    public void CloseBadWindow()
    {
        pause = false;
        Time.timeScale = 1f;
        BadWindow.SetActive(false);
    }

    public void CloseMoneyLessWindow()
    {
        pause = false;
        Time.timeScale = 1f;
        MoneyLessWindow.SetActive(false);
    }
    public void CloseChangeWindow()
    {
        pause = false;
        ChangeSucessWindow.SetActive(false);
        Time.timeScale = 1f;
    }
    #region All triggers
    /// <summary>
    /// Works with OnTriggerStay to keep the mud effect running while the player is inside a mud
    /// trigger and to stop it when the player leaves.
    /// </summary>
    void OnTriggerExit(Collider other)
    {

        if (other.gameObject.tag == "mud")
        {
            mudfx.Stop();
        }
    }
    void OnTriggerStay(Collider other)
    {
        if (other.gameObject.tag == "mud")
        {
            mudfx.Play();
        }
    }


    /// <summary>
    /// Dispatches on the other collider's tag. The checks are separate ifs, but a GameObject
    /// carries a single tag, so only one branch runs per contact. Mud opens the bad window, Cash
    /// adds 1 through CashWait, Finish starts the finish sequence, and career tags open the hit
    /// window and add a fixed bonus.
    /// </summary>
    public void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "mud")
        {
            ShowBadWindow();
        }
        if (other.gameObject.tag == "Cash")
        {
            StartCoroutine(CashWait());
        }
        if (other.gameObject.tag == "Finish")
        {
            StartCoroutine(GameFinishWait());
        }
        // Each career tag shows only its own otherPlayers entry and adds a fixed bonus. For
        // example, 100 cash hitting a ceo becomes 750, which Update shows as the 601–800 tier on
        // the next frame.
        if (other.gameObject.tag == "astronaut")
        {
            ShowHitWindow();
            for (int i = 0; i <= otherPlayers.Length - 1; i++)
            {
                if (i != 0)
                {
                    otherPlayers[i].SetActive(false);
                }
                else
                {
                    otherPlayers[0].SetActive(true);
                }
            }
            levelCash = levelCash + 450;
        }
        if (other.gameObject.tag == "ceo")
        {
            ShowHitWindow();
            for (int i = 0; i <= otherPlayers.Length - 1; i++)
            {
                if (i != 1)
                {
                    otherPlayers[i].SetActive(false);
                }
                else
                {
                    otherPlayers[1].SetActive(true);
                }
            }
            levelCash = levelCash + 650;
        }
        if (other.gameObject.tag == "footballer")
        {
            ShowHitWindow();
            for (int i = 0; i <= otherPlayers.Length - 1; i++)
            {
                if (i != 2)
                {
                    otherPlayers[i].SetActive(false);
                }
                else
                {
                    otherPlayers[2].SetActive(true);
                }
            }
            levelCash = levelCash + 750;
        }
        if (other.gameObject.tag == "judge")
        {
            ShowHitWindow();
            for (int i = 0; i <= otherPlayers.Length - 1; i++)
            {
                if (i != 3)
                {
                    otherPlayers[i].SetActive(false);
                }
                else
                {
                    otherPlayers[3].SetActive(true);
                }
            }
            levelCash = levelCash + 650;
        }
        if (other.gameObject.tag == "nba")
        {
            ShowHitWindow();
            for (int i = 0; i <= otherPlayers.Length - 1; i++)
            {
                if (i != 4)
                {
                    otherPlayers[i].SetActive(false);
                }
                else
                {
                    otherPlayers[4].SetActive(true);
                }
            }
            levelCash = levelCash + 660;
        }
        if (other.gameObject.tag == "president")
        {
            ShowHitWindow();
            for (int i = 0; i <= otherPlayers.Length - 1; i++)
            {
                if (i != 5)
                {
                    otherPlayers[i].SetActive(false);
                }
                else
                {
                    otherPlayers[5].SetActive(true);
                }
            }
            levelCash = levelCash + 1080;
        }
        if (other.gameObject.tag == "rapper")
        {
            ShowHitWindow();
            for (int i = 0; i <= otherPlayers.Length - 1; i++)
            {
                if (i != 6)
                {
                    otherPlayers[i].SetActive(false);
                }
                else
                {
                    otherPlayers[6].SetActive(true);
                }
            }
            levelCash = levelCash + 450;
        }
        if (other.gameObject.tag == "swat")
        {
            ShowHitWindow();
            for (int i = 0; i <= otherPlayers.Length - 1; i++)
            {
                if (i != 7)
                {
                    otherPlayers[i].SetActive(false);
                }
                else
                {
                    otherPlayers[7].SetActive(true);
                }
            }
            levelCash = levelCash + 480;
        }
        if (other.gameObject.tag == "thief")
        {
            ShowHitWindow();
            for (int i = 0; i <= otherPlayers.Length - 1; i++)
            {
                if (i != 8)
                {
                    otherPlayers[i].SetActive(false);
                }
                else
                {
                    otherPlayers[8].SetActive(true);
                }
            }
            levelCash = levelCash + 430;
        }
        // An operation object carries an OperationType. Its active flag makes each object apply at
        // most once, and other_collider lets it switch off a partner so that only one of the pair
        // counts.
        if (other.gameObject.tag == "opera")
        {
            Debug.Log("operation");
            OperationType operation = other.GetComponent<OperationType>();
            if (operation.active)
            {
                if (operation.type == type_operation.incremente)
                {
                    levelCash = levelCash + operation.number;
                    StartCoroutine(WinparticleWait());
                    // This label write has no "$"; Update rewrites the label with the suffix on
                    // the next frame.
                    totalCash.text = levelCash.ToString();
                }
                else if (operation.type == type_operation.decrease)
                {
                    // If cash drops to 0 or below, the follower stops and
                    // UiManager.instance.playerfail is called.
                    levelCash = levelCash - operation.number;
                    StartCoroutine(loseparticleWait());
                    if (levelCash <= 0)
                    {
                        spline.followSpeed = 0f;
                        UiManager.instance.playerfail();
                        totalCash.text = levelCash.ToString();
                    }
                    else
                    {
                        totalCash.text = levelCash.ToString();
                    }
                }
                else if (operation.type == type_operation.multi)
                {
                    // Plain int multiplication: 40 cash with number 3 becomes 120.
                    levelCash = levelCash * operation.number;
                    StartCoroutine(WinparticleWait());
                    totalCash.text = levelCash.ToString();
                }
                else if (operation.type == type_operation.div)
                {
                    // Integer division truncates: 7 / 2 gives 3, and 1 / 2 gives 0, which takes
                    // the fail path below.
                    levelCash = levelCash / operation.number;
                    StartCoroutine(loseparticleWait());
                    if (levelCash <= 0)
                    {
                        spline.followSpeed = 0f;
                        UiManager.instance.playerfail();
                        totalCash.text = levelCash.ToString();
                    }
                    else
                    {
                        totalCash.text = levelCash.ToString();
                    }
                }
                else if (operation.type == type_operation.taxes)
                {
                    // A percentage cut with integer math: 250 with number 20 becomes 250 − 5000 /
                    // 100 = 200. Small amounts can lose nothing; 3 with number 20 loses 60 / 100 =
                    // 0.
                    levelCash = levelCash - ((levelCash * operation.number) / 100);
                    if (levelCash <= 0)
                    {
                        UiManager.instance.playerfail();
                        totalCash.text = levelCash.ToString();
                    }
                    else
                    {
                        totalCash.text = levelCash.ToString();
                    }
                   
                }
                else if (operation.type == type_operation.rdm_taxes)
                {
                    // The same formula with the percentage added: 250 with number 20 becomes 300.
                    levelCash = levelCash + ((levelCash * operation.number) / 100);
                    totalCash.text = levelCash.ToString();
                }
                else if (operation.type == type_operation.fls)
                {
                    // A fixed step of −2 that fails the player at 0 or below.
                    levelCash = levelCash - 2;
                    if (levelCash <= 0)
                    {
                        UiManager.instance.playerfail();
                        totalCash.text = levelCash.ToString();
                    }
                    else
                    {
                        totalCash.text = levelCash.ToString();
                    }
                }
                else if (operation.type == type_operation.tr)
                {
                    // A fixed step of +2 with no fail check.
                    levelCash = levelCash + 2;
                    totalCash.text = levelCash.ToString();
                }

                // Marked used after applying, so any later contact with the same object changes
                // nothing.
                operation.active = false;

                if (operation.other_collider != null)
                {
                    operation.other_collider.active = false;
                }
            }
        }
        #endregion
        #region Dress Change
        // Bottom slot: tag bottomN shows Dresses[N−1] and hides the rest of 0–6; bottom7, for
        // example, shows index 6.
        if (other.gameObject.tag == "bottom1")
        {
            for (int i = 0; i <= 6; i++)
            {
                if (i != 0)
                {
                    Dresses[i].SetActive(false);
                }
                else
                {
                    Dresses[0].SetActive(true);
                }
            }
        }
        if (other.gameObject.tag == "bottom2")
        {
            for (int i = 0; i <= 6; i++)
            {
                if (i != 1)
                {
                    Dresses[i].SetActive(false);
                }
                else
                {
                    Dresses[1].SetActive(true);
                }
            }
        }
        if (other.gameObject.tag == "bottom3")
        {
            for (int i = 0; i <= 6; i++)
            {
                if (i != 2)
                {
                    Dresses[i].SetActive(false);
                }
                else
                {
                    Dresses[2].SetActive(true);
                }
            }
        }
        if (other.gameObject.tag == "bottom4")
        {
            for (int i = 0; i <= 6; i++)
            {
                if (i != 3)
                {
                    Dresses[i].SetActive(false);
                }
                else
                {
                    Dresses[3].SetActive(true);
                }
            }
        }
        if (other.gameObject.tag == "bottom5")
        {
            for (int i = 0; i <= 6; i++)
            {
                if (i != 4)
                {
                    Dresses[i].SetActive(false);
                }
                else
                {
                    Dresses[4].SetActive(true);
                }
            }
        }
        if (other.gameObject.tag == "bottom6")
        {
            for (int i = 0; i <= 6; i++)
            {
                if (i != 5)
                {
                    Dresses[i].SetActive(false);
                }
                else
                {
                    Dresses[5].SetActive(true);
                }
            }
        }
        if (other.gameObject.tag == "bottom7")
        {
            for (int i = 0; i <= 6; i++)
            {
                if (i != 6)
                {
                    Dresses[i].SetActive(false);
                }
                else
                {
                    Dresses[6].SetActive(true);
                }
            }
        }
        // Top slot: topN shows Dresses[22+N] and hides the rest of 23–28; top1 shows index 23.
        if (other.gameObject.tag == "top1")
        {
            for (int i = 23; i <= 28; i++)
            {
                if (i != 23)
                {
                    Dresses[i].SetActive(false);
                }
                else
                {
                    Dresses[23].SetActive(true);
                }
            }
        }
        if (other.gameObject.tag == "top2")
        {
            for (int i = 23; i <= 28; i++)
            {
                if (i != 24)
                {
                    Dresses[i].SetActive(false);
                }
                else
                {
                    Dresses[24].SetActive(true);
                }
            }
        }
        if (other.gameObject.tag == "top3")
        {
            for (int i = 23; i <= 28; i++)
            {
                if (i != 25)
                {
                    Dresses[i].SetActive(false);
                }
                else
                {
                    Dresses[25].SetActive(true);
                }
            }
        }
        if (other.gameObject.tag == "top4")
        {
            for (int i = 23; i <= 28; i++)
            {
                if (i != 26)
                {
                    Dresses[i].SetActive(false);
                }
                else
                {
                    Dresses[26].SetActive(true);
                }
            }
        }
        if (other.gameObject.tag == "top5")
        {
            for (int i = 23; i <= 28; i++)
            {
                if (i != 27)
                {
                    Dresses[i].SetActive(false);
                }
                else
                {
                    Dresses[27].SetActive(true);
                }
            }
        }
        if (other.gameObject.tag == "top6")
        {
            for (int i = 23; i <= 28; i++)
            {
                if (i != 28)
                {
                    Dresses[i].SetActive(false);
                }
                else
                {
                    Dresses[28].SetActive(true);
                }
            }
        }

        // Full dress: dressN shows Dresses[32+N] within 33–36 and also hides every top (23–28) and
        // bottom (0–6) piece.
        if (other.gameObject.tag == "dress1")
        {
            for (int i = 33; i <= 36; i++)
            {
                if (i != 33)
                {
                    Dresses[i].SetActive(false);
                }
                else
                {
                    Dresses[33].SetActive(true);
                }
            }
            for (int i = 23; i <= 28; i++)
            {
                Dresses[i].SetActive(false);
            }
            for (int i = 0; i <= 6; i++)
            {
                Dresses[i].SetActive(false);
            }
        }
        if (other.gameObject.tag == "dress2")
        {
            for (int i = 33; i <= 36; i++)
            {
                if (i != 34)
                {
                    Dresses[i].SetActive(false);
                }
                else
                {
                    Dresses[34].SetActive(true);
                }
            }
            for (int i = 23; i <= 28; i++)
            {
                Dresses[i].SetActive(false);
            }
            for (int i = 0; i <= 6; i++)
            {
                Dresses[i].SetActive(false);
            }
        }
        if (other.gameObject.tag == "dress3")
        {
            for (int i = 33; i <= 36; i++)
            {
                if (i != 35)
                {
                    Dresses[i].SetActive(false);
                }
                else
                {
                    Dresses[35].SetActive(true);
                }
            }
            for (int i = 23; i <= 28; i++)
            {
                Dresses[i].SetActive(false);
            }
            for (int i = 0; i <= 6; i++)
            {
                Dresses[i].SetActive(false);
            }
        }
        if (other.gameObject.tag == "dress4")
        {
            for (int i = 33; i <= 36; i++)
            {
                if (i != 36)
                {
                    Dresses[i].SetActive(false);
                }
                else
                {
                    Dresses[36].SetActive(true);
                }
            }
            for (int i = 23; i <= 28; i++)
            {
                Dresses[i].SetActive(false);
            }
            for (int i = 0; i <= 6; i++)
            {
                Dresses[i].SetActive(false);
            }
        }

        // Shoes: shoesN shows Dresses[28+N] within 29–32; the other slots are left as they are.
        if (other.gameObject.tag == "shoes1")
        {
            for (int i = 29; i <= 32; i++)
            {
                if (i != 29)
                {
                    Dresses[i].SetActive(false);
                }
                else
                {
                    Dresses[29].SetActive(true);

                }
            }

        }
        if (other.gameObject.tag == "shoes2")
        {
            for (int i = 29; i <= 32; i++)
            {
                if (i != 30)
                {
                    Dresses[i].SetActive(false);
                }
                else
                {
                    Dresses[30].SetActive(true);
                }
            }
        }
        if (other.gameObject.tag == "shoes3")
        {
            for (int i = 29; i <= 32; i++)
            {
                if (i != 31)
                {
                    Dresses[i].SetActive(false);
                }
                else
                {
                    Dresses[31].SetActive(true);
                }
            }
        }
        if (other.gameObject.tag == "shoes4")
        {
            for (int i = 29; i <= 32; i++)
            {
                if (i != 32)
                {
                    Dresses[i].SetActive(false);
                }
                else
                {
                    Dresses[32].SetActive(true);
                }
            }
        }
        #endregion
        // Hides every career figure and the whole MoneyParent object; levelCash itself is not
        // changed.
        if (other.gameObject.tag == "obstacle")
        {
            for (int i = 0; i <= otherPlayers.Length - 1; i++)
            {
                  otherPlayers[i].SetActive(false);
            }
            MoneyParent.SetActive(false);
        }
        // Sets the dive animator flag and hides the gauge, through its parent, along with the
        // status label.
        if (other.gameObject.tag == "jump")
        {
            PlayerAnim[0].SetBool("dive", true);
            gaugeImg.transform.parent.gameObject.SetActive(false);
            statusText.gameObject.SetActive(false);
        }
    }





    /// <summary>
    /// Plays the win effect for 0.3 s of scaled time and then stops it.
    /// </summary>
    IEnumerator WinparticleWait()
    {
        cashParticleWin.Play();
        yield return new WaitForSeconds(.3f);
        cashParticleWin.Stop();
    }
    /// <summary>
    /// Same as WinparticleWait, but with the loss effect.
    /// </summary>
    IEnumerator loseparticleWait()
    {
        cashParticleLoose.Play();
        yield return new WaitForSeconds(.3f);
        cashParticleLoose.Stop();
    }
    /// <summary>
    /// down, downtohip, downtopelvis and backtofull each wait 0.08 s, then set only local y to a
    /// fixed height and keep x and z.
    /// </summary>
    IEnumerator down()
    {
        yield return new WaitForSeconds(.08f);
        transform.localPosition = new Vector3(transform.localPosition.x, -0.358f, transform.localPosition.z);
    }
    IEnumerator downtohip()
    {
        yield return new WaitForSeconds(.08f);
        transform.localPosition = new Vector3(transform.localPosition.x, -0.531f, transform.localPosition.z);
    }
    IEnumerator downtopelvis()
    {
        yield return new WaitForSeconds(.08f);
        transform.localPosition = new Vector3(transform.localPosition.x, -0.809f, transform.localPosition.z);
    }
    IEnumerator backtofull()
    {
        yield return new WaitForSeconds(.08f);
        transform.localPosition = new Vector3(transform.localPosition.x, -0.044f, transform.localPosition.z);
    }
    /// <summary>
    /// Adds 1 at once, before the wait, so the count does not depend on the effect finishing.
    /// </summary>
    IEnumerator CashWait()
    {
        cashParticleWin.Play();
        levelCash++;
        yield return new WaitForSeconds(.3f);
        cashParticleWin.Stop();
    }

    /// <summary>
    /// isComplete is set first so steering and tier updates stop at once. After 0.5 s the finish
    /// camera replaces the follow camera; after another 0.5 s the follower stops and
    /// UiManager.instance.LevelComplete runs.
    /// </summary>
    IEnumerator GameFinishWait()
    {
        isComplete = true;
        yield return new WaitForSeconds(.5f);
        waterfx.Play();
        finishCam.SetActive(true);
        CamFollow.SetActive(false);
        finishGirl.SetActive(true);
        yield return new WaitForSeconds(.5f);
        spline.followSpeed = 0f;
        UiManager.instance.LevelComplete();
    }
}


/// <summary>
/// Drags the object to the mouse's screen x at screen y 0, keeping its depth from the camera.
/// </summary>
public class MouseDrag1 : MonoBehaviour
{
    private void OnMouseDrag()
    {
        // The object's screen depth is read before any move, so the final placement keeps its
        // current distance from the camera.
        Vector3 objectScreenPosition= Camera.main.WorldToScreenPoint(gameObject.transform.position);
        
        transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, Input.mousePosition.z));

// Screen y 0 is the bottom edge of the view, so the object follows the mouse's x along the bottom
// of the screen at its original depth.
transform.position= Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, 0, objectScreenPosition.z));
       
        
    }
    
}
