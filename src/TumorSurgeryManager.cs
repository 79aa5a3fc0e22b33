/*
 * Runs the scene's step sequence: a bottom bar of tool icons, three bars that slide in one at a
 * time, a microscope panel shown behind a fade, and the closing stitches, popup and ad.
 * objectToolCount is shared state: it says which bottom-bar icon is highlighted, and the tool
 * scripts compare it with fixed values to decide whether they may be dragged. Those scripts call
 * NextTool when their step ends, and StartToolPopAnim or StopToolPopAnim when a tool is dropped or
 * picked up. Start has to run first, because it resolves the shared references and the first
 * highlighted tool's TweenScale. The ending runs StitchesRemove, then GamePlayEnd, then
 * PopUpButton, which loads the selection screen.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TumorSurgeryManager : MonoBehaviour
{
    private AdsController _adsController;
    private SoundController _soundController;
    /// <summary>
    /// Resolved in Start with FindObjectOfType, so it holds whichever TumorSurgeryManager instance
    /// that call returns; DisableMicroscopeE advances the tool through it.
    /// </summary>
    private TumorSurgeryManager _tumorSurgeryManager;

    public GameObject khaalGO;

    private Image imgOfKhaal;
    private Sprite spriteOfFoldedKhaal;
    private Sprite spriteOfUnfoldedKhaal;

    public GameObject bar1;
    public GameObject bar2;
    public GameObject bar3;
    public GameObject headSewColliderGO;

    public bool anyToolSelected;
    public GameObject microscopePanelGO;
    public GameObject[] bottomBarItems;
    /// <summary>
    /// Index into bottomBarItems of the highlighted tool. It starts at 1 and each NextTool adds
    /// one. NextTool reads bottomBarItems[objectToolCount] after the increment, so the array needs
    /// an element for every count the scene reaches.
    /// </summary>
    public int objectToolCount = 1;
    private Fade _fade;
    /// <summary>
    /// The single TweenScale that StartToolPopAnim and StopToolPopAnim switch on and off; NextTool
    /// points it at the newly highlighted item.
    /// </summary>
    private TweenScale _tweenScaleOfTool;

    public GameObject bugCollectTrayGO;
    private BugCollectTray _bugCollectTray;
    public GameObject popUpDone;

    public GameObject[] stitchesGO;
    public GameObject timer;
    public GameObject timerParent;

    private Image imgOfTool;

    // Use this for initialization
    private void Start()
    {
        // The analytics session is keyed by the scene name and is ended in PopUpButton before the
        // scene is left.
        FlurryAnalyticsCheck.StartFlurry(Application.loadedLevelName);
        _adsController = FindObjectOfType<AdsController>();
        _soundController = FindObjectOfType<SoundController>();
        _tumorSurgeryManager = FindObjectOfType<TumorSurgeryManager>();
        _fade = FindObjectOfType<Fade>();
        imgOfKhaal = khaalGO.GetComponent<Image>();
        spriteOfFoldedKhaal = Resources.Load<Sprite>("BrainSurgery/khaal");
        spriteOfUnfoldedKhaal = Resources.Load<Sprite>("BrainSurgery/khaaal");
        // Highlights the starting tool (index 1 by default) by enabling its scale tween.
        _tweenScaleOfTool = bottomBarItems[objectToolCount].GetComponent<TweenScale>();
        _tweenScaleOfTool.enabled = true;
        // Brings bar1 in and sends bars 2 and 3 out, so the scene opens on the first bar.
        Bar1();
        _bugCollectTray = bugCollectTrayGO.GetComponent<BugCollectTray>();
    }

    // Update is called once per frame
    private void Update()
    {
        // Keyboard shortcuts: A advances the tool, S marks a tool as selected, and D clears that
        // mark and starts the ToolPopAnimE loop.
        if (Input.GetKeyDown(KeyCode.A))
        {
            NextTool();
        }
        if (Input.GetKeyDown(KeyCode.S))
        {
            anyToolSelected = true;
            StopCoroutine(ToolPopAnimE());
        }
        if (Input.GetKeyDown(KeyCode.D))
        {
            anyToolSelected = false;
            StartCoroutine(ToolPopAnimE());
        }
    }

    public void MicroscopePanel()
    {
        microscopePanelGO.SetActive(true);
    }

    public void FoldedKhaal()
    {
        StartCoroutine(FoldedKhaalAnimE());
    }

    public void UnFoldedKhaal()
    {
        imgOfKhaal.sprite = spriteOfUnfoldedKhaal;
    }

    /// <summary>
    /// Waits one second, swaps in the folded sprite, then scales to 1.1 for 0.06 s and back to 1, a
    /// quick pulse.
    /// </summary>
    private IEnumerator FoldedKhaalAnimE()
    {
        yield return new WaitForSeconds(1f);
        imgOfKhaal.sprite = spriteOfFoldedKhaal;
        iTween.ScaleTo(khaalGO.gameObject, iTween.Hash("scale", new Vector3(1.1f, 1.1f, 1.1f), "time", 0.06f, "islocal", true));
        yield return new WaitForSeconds(0.06f);
        iTween.ScaleTo(khaalGO.gameObject, iTween.Hash("scale", new Vector3(1f, 1f, 1f), "time", 0.06f, "islocal", true));
    }

    public void KhaalCollectedByTweezer()
    {
        khaalGO.SetActive(false);
    }

    public void KhaalAttachToHead()
    {
        StartCoroutine(KhaalAttachToHeadE());
    }

    /// <summary>
    /// Shows the object again, scales it to 1.2 and settles it at 1.15, so it stays slightly
    /// enlarged. headSewColliderGO is enabled only about 1.06 s later, after the animation.
    /// </summary>
    private IEnumerator KhaalAttachToHeadE()
    {
        khaalGO.SetActive(true);
        iTween.ScaleTo(khaalGO.gameObject, iTween.Hash("scale", new Vector3(1.2f, 1.2f, 1.2f), "time", 0.06f, "islocal", true));
        yield return new WaitForSeconds(0.06f);
        iTween.ScaleTo(khaalGO.gameObject, iTween.Hash("scale", new Vector3(1.15f, 1.15f, 1.15f), "time", 0.06f, "islocal", true));
        yield return new WaitForSeconds(1f);
        headSewColliderGO.SetActive(true);
    }

    /// <summary>
    /// Moves the highlight forward by one. It switches off the previous item's tween, switches on
    /// the new one and sets the new icon's Image to opaque white. Example: a count of 4 becomes 5;
    /// item 4 stops pulsing, and item 5 pulses and is fully tinted. Clearing anyToolSelected lets
    /// ToolPopAnimE resume pulsing.
    /// </summary>
    public void NextTool()
    {
        anyToolSelected = false;
        objectToolCount++;
        Debug.Log("I am running ,my count " + objectToolCount);
        _tweenScaleOfTool = bottomBarItems[objectToolCount - 1].GetComponent<TweenScale>();
        _tweenScaleOfTool.enabled = false;
        _tweenScaleOfTool = bottomBarItems[objectToolCount].GetComponent<TweenScale>();
        _tweenScaleOfTool.enabled = true;
        imgOfTool = bottomBarItems[objectToolCount].GetComponent<Image>();
        imgOfTool.color = new Color(1f, 1f, 1f, 1f);
    }

    /// <summary>
    /// Tool scripts call this when a tool is dropped back in its tray, and StopToolPopAnim when a
    /// drag begins.
    /// </summary>
    public void StartToolPopAnim()
    {
        _tweenScaleOfTool.enabled = true;
    }

    public void StopToolPopAnim()
    {
        _tweenScaleOfTool.enabled = false;
    }

    /// <summary>
    /// Endless loop. While no tool is selected, it pulses the highlighted item twice (1.1, 1, 1.1,
    /// 1, 0.15 s each) and then rests 2 s, about 2.45 s per cycle. While a tool is selected, it
    /// checks again each frame. The index is read at every step, so a NextTool in mid-cycle moves
    /// the pulse to the new item.
    /// </summary>
    private IEnumerator ToolPopAnimE()
    {
        while (true)
        {
            if (anyToolSelected == false)
            {
                iTween.ScaleTo(bottomBarItems[objectToolCount].gameObject, iTween.Hash("scale", new Vector3(1.1f, 1.1f, 1.1f), "time", 0.15f, "islocal", true));
                yield return new WaitForSeconds(0.15f);
                iTween.ScaleTo(bottomBarItems[objectToolCount].gameObject, iTween.Hash("scale", new Vector3(1f, 1f, 1f), "time", 0.15f, "islocal", true));
                yield return new WaitForSeconds(0.15f);
                iTween.ScaleTo(bottomBarItems[objectToolCount].gameObject, iTween.Hash("scale", new Vector3(1.1f, 1.1f, 1.1f), "time", 0.15f, "islocal", true));
                yield return new WaitForSeconds(0.15f);
                iTween.ScaleTo(bottomBarItems[objectToolCount].gameObject, iTween.Hash("scale", new Vector3(1f, 1f, 1f), "time", 0.15f, "islocal", true));
                yield return new WaitForSeconds(2f);
            }
            else
            {
                yield return null;
            }
        }
    }

    public void Bar1()
    {
        StartCoroutine(Bar1AnimE());
    }

    public void Bar2()
    {
        StartCoroutine(Bar2AnimE());
    }

    public void Bar3()
    {
        StartCoroutine(Bar3AnimE());
    }

    /// <summary>
    /// The three bar coroutines share one shape. After 0.1 s the other two bars slide to local y
    /// -300 over 0.7 s. A second later the chosen bar slides to the local origin. The outgoing bars
    /// stop at 0.8 s, before the incoming bar starts at 1.1 s.
    /// </summary>
    private IEnumerator Bar1AnimE()
    {
        yield return new WaitForSeconds(0.1f);
        iTween.MoveTo(bar2.gameObject, iTween.Hash("position", new Vector3(0, -300, 0), "time", 0.7f, "islocal", true));
        iTween.MoveTo(bar3.gameObject, iTween.Hash("position", new Vector3(0, -300, 0), "time", 0.7f, "islocal", true));
        yield return new WaitForSeconds(1f);
        iTween.MoveTo(bar1.gameObject, iTween.Hash("position", new Vector3(0, 0, 0), "time", 0.7f, "islocal", true));
    }

    private IEnumerator Bar2AnimE()
    {
        yield return new WaitForSeconds(0.1f);
        iTween.MoveTo(bar1.gameObject, iTween.Hash("position", new Vector3(0, -300, 0), "time", 0.7f, "islocal", true));
        iTween.MoveTo(bar3.gameObject, iTween.Hash("position", new Vector3(0, -300, 0), "time", 0.7f, "islocal", true));
        yield return new WaitForSeconds(1f);
        iTween.MoveTo(bar2.gameObject, iTween.Hash("position", new Vector3(0, 0, 0), "time", 0.7f, "islocal", true));
    }

    private IEnumerator Bar3AnimE()
    {
        yield return new WaitForSeconds(0.1f);
        iTween.MoveTo(bar1.gameObject, iTween.Hash("position", new Vector3(0, -300, 0), "time", 0.7f, "islocal", true));
        iTween.MoveTo(bar2.gameObject, iTween.Hash("position", new Vector3(0, -300, 0), "time", 0.7f, "islocal", true));
        yield return new WaitForSeconds(1f);
        iTween.MoveTo(bar3.gameObject, iTween.Hash("position", new Vector3(0, 0, 0), "time", 0.7f, "islocal", true));
    }

    /// <summary>
    /// Starts the fade and shows the microscope panel one second later.
    /// </summary>
    public void EnableMicroscope()
    {
        _fade.FadeInFadeOut();
        StartCoroutine(EnableMicroscopeE());
    }

    /// <summary>
    /// Silences the laser and fades. After one second it hides the panel, brings bar3 in and
    /// advances to the next tool.
    /// </summary>
    public void DisableMicroscope()
    {
        _soundController.StopLaserSound();
        _fade.FadeInFadeOut();
        StartCoroutine(DisableMicroscopeE());
    }

    private IEnumerator EnableMicroscopeE()
    {
        yield return new WaitForSeconds(1f);
        microscopePanelGO.SetActive(true);
    }

    private IEnumerator DisableMicroscopeE()
    {
        yield return new WaitForSeconds(1f);
        microscopePanelGO.SetActive(false);
        Bar3();
        _tumorSurgeryManager.NextTool();
    }

    public void BugCollectTrayIn()
    {
        _bugCollectTray.MoveIn();
    }

    public void GamePlayEnd()
    {
        Debug.Log("gamePlay End");
        StartCoroutine(GamePlayEndE());
    }

    /// <summary>
    /// Shows the done popup after 2 s, together with a Unity ad.
    /// </summary>
    private IEnumerator GamePlayEndE()
    {
        yield return new WaitForSeconds(2f);
        popUpDone.SetActive(true);
        _adsController.SHOW_UNITY();
    }

    /// <summary>
    /// Sets Exit.stopAtLoading and ends the analytics session before loading SelectionScreen.
    /// </summary>
    public void PopUpButton()
    {
        Exit.stopAtLoading = true;
        FlurryAnalyticsCheck.EndSessionFlurry();
        Application.LoadLevel("SelectionScreen");
    }

    public void StitchesRemove()
    {
        StartCoroutine(StitchesRemoveE());
    }

    /// <summary>
    /// Shows the timer, waits 6 s in total, then slides the timer to local x -506 over 1 s. It then
    /// hides the stitches one at a time, 0.2 s apart, with a sound for each. Five stitches, for
    /// example, take 1 s, and GamePlayEnd adds 2 s before the popup appears.
    /// </summary>
    private IEnumerator StitchesRemoveE()
    {
        timerParent.SetActive(true);
        yield return new WaitForSeconds(1f);
        yield return new WaitForSeconds(5f);
        iTween.MoveTo(timer.gameObject, iTween.Hash("position", new Vector3(-506, 0, 0), "time", 1f, "islocal", true));
        for (int i = 0; i < stitchesGO.Length; i++)
        {
            stitchesGO[i].SetActive(false);
            _soundController.PlaySkinSound();
            yield return new WaitForSeconds(0.2f);
        }
        GamePlayEnd();
    }
}
