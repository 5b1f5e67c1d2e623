/*
 * Drives one level-select button. Each frame it combines the menu page (LevelSwicher) with this
 * button's level_num to get a level index, and shows the button as open when MenuSCR.LevelCount
 * holds 1 at that index. On click it plays a sound and an animation, then loads the scene with
 * that index one second later. Buttons share state through MenuSCR: the first button that sees
 * level_set true closes every open button and clears the flag, and then each button reopens itself
 * if its level is unlocked. The tag carries the open or closed state, and OnMouseDown checks it
 * before acting.
 */
using UnityEngine;
using System.Collections;

public class Clilc_level : MonoBehaviour {

    /// <summary>
    /// Materials swapped onto the renderer for the closed and open looks; the closing pass also
    /// puts mat_close on every other open button.
    /// </summary>
    public Material mat_close, mat_open;
    /// <summary>
    /// Position of this button within a page of 15, added to the page offset to form num.
    /// </summary>
    public int level_num;
    private float timer;
    /// <summary>
    /// Set on the first accepted click and cleared in DoSomething, so clicks during the one-second
    /// delay start no second load.
    /// </summary>
    private bool click;
    /// <summary>
    /// Taken from the main camera in Start, replacing any Inspector value; supplies LevelSwicher,
    /// level_set and the LevelCount array read every frame.
    /// </summary>
    public MenuSCR menusrp;
    /// <summary>
    /// Level index computed in LateUpdate; used both as the LevelCount index and as the scene index
    /// given to Application.LoadLevel.
    /// </summary>
    private int num;
    public next_level lev;

	// Use this for initialization
	void Start () 
    {
        menusrp = Camera.main.GetComponent<MenuSCR>();
        // Needs an active object named next_level in the scene, or GetComponent is called on null.
        lev = GameObject.Find("next_level").GetComponent<next_level>();
        click = false;
        menusrp.set_level = false;
        timer = 0f;
	}

    /// <summary>
    /// Runs after every Update, so flags MenuSCR sets in Update this frame are already visible. The
    /// open state is reapplied every frame, not only when it changes.
    /// </summary>
    void LateUpdate()
    {
        // Each page covers 15 levels, so case k uses offset 15*k; page 2 with level_num 3 gives
        // num 33. Values outside 0 to 6 match no case and leave num unchanged.
        switch (menusrp.LevelSwicher)
        {
            #region 0-15 levels
            case 0:
                num = 0+level_num;
                // Only the first button whose LateUpdate sees level_set true runs this reset,
                // because it clears the flag for the rest. Every open button is closed before any
                // button reapplies its own state.
                if (menusrp.level_set)
                {
                    GameObject[] lev_o = GameObject.FindGameObjectsWithTag("L_open");
                    for (int i = 0; i < lev_o.Length; i++)
                    {
                        lev_o[i].transform.gameObject.tag = "L_close";
                        // Closed buttons have their parent at local y 0 and open ones at -0.3,
                        // with x and z kept.
                        lev_o[i].transform.parent.localPosition = new Vector3(lev_o[i].transform.parent.localPosition.x, 0, lev_o[i].transform.parent.localPosition.z);
                        lev_o[i].transform.renderer.material = mat_close;
                    }
                    menusrp.level_set = false;
                }

                // A value of 1 marks the level as unlocked; any other value leaves the button as
                // it is, which after a reset means closed. num must lie within LevelCount's
                // bounds.
                if (menusrp.LevelCount[num] == 1)
                {
                    // The L_open tag marks the button for the next reset pass and also gates
                    // OnMouseDown.
                    this.transform.gameObject.tag = "L_open";
                    this.transform.parent.localPosition = new Vector3(this.transform.parent.localPosition.x, -0.3f, this.transform.parent.localPosition.z);
                    this.transform.renderer.material = mat_open;
                }
                break;
            #endregion

            #region 16-30 levels
            case 1:
                // Same steps as case 0 with offset 15; level_num 1 gives num 16.
                num = 15+level_num;
                if (menusrp.level_set)
                {
                    GameObject[] lev_o = GameObject.FindGameObjectsWithTag("L_open");
                    for (int i = 0; i < lev_o.Length; i++)
                    {
                        lev_o[i].transform.gameObject.tag = "L_close";
                        lev_o[i].transform.parent.localPosition = new Vector3(lev_o[i].transform.parent.localPosition.x, 0, lev_o[i].transform.parent.localPosition.z);
                        lev_o[i].transform.renderer.material = mat_close;
                    }
                    menusrp.level_set = false;
                }

                if (menusrp.LevelCount[num] == 1)
                {
                    this.transform.gameObject.tag = "L_open";
                    this.transform.parent.localPosition = new Vector3(this.transform.parent.localPosition.x, -0.3f, this.transform.parent.localPosition.z);
                    this.transform.renderer.material = mat_open;
                }
                break;
            #endregion

            #region 31-45 levels
            case 2:
                num = 30+level_num;
                if (menusrp.level_set)
                {
                    GameObject[] lev_o = GameObject.FindGameObjectsWithTag("L_open");
                    for (int i = 0; i < lev_o.Length; i++)
                    {
                        lev_o[i].transform.gameObject.tag = "L_close";
                        lev_o[i].transform.parent.localPosition = new Vector3(lev_o[i].transform.parent.localPosition.x, 0, lev_o[i].transform.parent.localPosition.z);
                        lev_o[i].transform.renderer.material = mat_close;
                    }
                    menusrp.level_set = false;
                }

                if (menusrp.LevelCount[num] == 1)
                {
                    this.transform.gameObject.tag = "L_open";
                    this.transform.parent.localPosition = new Vector3(this.transform.parent.localPosition.x, -0.3f, this.transform.parent.localPosition.z);
                    this.transform.renderer.material = mat_open;
                }

                break;
            #endregion

            #region 46-60 levels
            case 3:
                num = 45+level_num;
                if (menusrp.level_set)
                {
                    GameObject[] lev_o = GameObject.FindGameObjectsWithTag("L_open");
                    for (int i = 0; i < lev_o.Length; i++)
                    {
                        lev_o[i].transform.gameObject.tag = "L_close";
                        lev_o[i].transform.parent.localPosition = new Vector3(lev_o[i].transform.parent.localPosition.x, 0, lev_o[i].transform.parent.localPosition.z);
                        lev_o[i].transform.renderer.material = mat_close;
                    }
                    menusrp.level_set = false;
                }

                if (menusrp.LevelCount[num] == 1)
                {
                    this.transform.gameObject.tag = "L_open";
                    this.transform.parent.localPosition = new Vector3(this.transform.parent.localPosition.x, -0.3f, this.transform.parent.localPosition.z);
                    this.transform.renderer.material = mat_open;
                }

                break;
            #endregion

            #region 61-75 levels
            case 4:
                num = 60+level_num;
                if (menusrp.level_set)
                {
                    GameObject[] lev_o = GameObject.FindGameObjectsWithTag("L_open");
                    for (int i = 0; i < lev_o.Length; i++)
                    {
                        lev_o[i].transform.gameObject.tag = "L_close";
                        lev_o[i].transform.parent.localPosition = new Vector3(lev_o[i].transform.parent.localPosition.x, 0, lev_o[i].transform.parent.localPosition.z);
                        lev_o[i].transform.renderer.material = mat_close;
                    }
                    menusrp.level_set = false;
                }

                if (menusrp.LevelCount[num] == 1)
                {
                    this.transform.gameObject.tag = "L_open";
                    this.transform.parent.localPosition = new Vector3(this.transform.parent.localPosition.x, -0.3f, this.transform.parent.localPosition.z);
                    this.transform.renderer.material = mat_open;
                }

                break;
            #endregion

            #region 76-90 levels
            case 5:
                num = 75+level_num;
                if (menusrp.level_set)
                {
                    GameObject[] lev_o = GameObject.FindGameObjectsWithTag("L_open");
                    for (int i = 0; i < lev_o.Length; i++)
                    {
                        lev_o[i].transform.gameObject.tag = "L_close";
                        lev_o[i].transform.parent.localPosition = new Vector3(lev_o[i].transform.parent.localPosition.x, 0, lev_o[i].transform.parent.localPosition.z);
                        lev_o[i].transform.renderer.material = mat_close;
                    }
                    menusrp.level_set = false;
                }

                if (menusrp.LevelCount[num] == 1)
                {
                    this.transform.gameObject.tag = "L_open";
                    this.transform.parent.localPosition = new Vector3(this.transform.parent.localPosition.x, -0.3f, this.transform.parent.localPosition.z);
                    this.transform.renderer.material = mat_open;
                }

                break;
            #endregion

            #region 91-105 levels
            // Last page, offset 90; level_num 15 gives num 105.
            case 6:
                num = 90+level_num;
                if (menusrp.level_set)
                {
                    GameObject[] lev_o = GameObject.FindGameObjectsWithTag("L_open");
                    for (int i = 0; i < lev_o.Length; i++)
                    {
                        lev_o[i].transform.gameObject.tag = "L_close";
                        lev_o[i].transform.parent.localPosition = new Vector3(lev_o[i].transform.parent.localPosition.x, 0, lev_o[i].transform.parent.localPosition.z);
                        lev_o[i].transform.renderer.material = mat_close;
                    }
                    menusrp.level_set = false;
                }

                if (menusrp.LevelCount[num] == 1)
                {
                    this.transform.gameObject.tag = "L_open";
                    this.transform.parent.localPosition = new Vector3(this.transform.parent.localPosition.x, -0.3f, this.transform.parent.localPosition.z);
                    this.transform.renderer.material = mat_open;
                }
                break;
                #endregion
        }
    }

    void OnMouseDown()
    {
        // Clicks on closed buttons are ignored.
        if (transform.gameObject.tag == "L_open")
        {
            print(num);
            if (click == false)
            {
                click = true;
                // Delays the scene load by one second while the sound and animation play.
                StartCoroutine("Click_Str");
                audio.Play();
                // The animation plays on the parent, the same object that is lowered when the
                // button opens.
                transform.parent.animation.Play("Box_anim");
                if (transform.parent.animation.isPlaying)
                {
                    print("End");

                }
            }

        }
    }
    /// <summary>
    /// Waits one second of scaled game time, so the wait does not end while Time.timeScale is 0.
    /// </summary>
    IEnumerator Click_Str()
    {
        yield return new WaitForSeconds(1);
        DoSomething();
    }
    void DoSomething()
    {
        Application.LoadLevel(num);//открываеться лвл под ссылкой num
        
        // Resets the flag so the button accepts clicks again if this object survives the load.
        click = false;


    }
}
