using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Refreshes every frame, so the labels follow any change to the saved level.
/// </summary>
public class levelnum : MonoBehaviour
{
    public Text levelnum1, levelnum2;

    // Update is called once per frame
    void Update()
    {
        // An unset key shows 0 here and 1 below.
        levelnum1.text = PlayerPrefs.GetInt("level").ToString();
        levelnum2.text = (PlayerPrefs.GetInt("level") + 1).ToString();
    }
}
