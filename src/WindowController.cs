/*
 * Chooses which window or dialog WindowModel should animate and triggers the switch when a scene
 * loads. Awake fills both model references by tag before Start calls Reset, which depends on them.
 * On a scene load, only the instance registered in SingletonController acts. It picks the game or
 * menu window and then runs SwitchWindow, which clicks switchBtn after a delay. The win and lose
 * dialogs attach ShowAd to showAdBtn, and ShowAd detaches it again after one use.
 */
using UnityEngine;
using System.Collections;
public class WindowController : MonoBehaviour
{

    public GameObject switchBtn;
    public GameObject showAdBtn;
    public GameManager gameManager;
    public Ad_Manager adManger;

    private WindowModel _windowModel;
    private LevelModel _levelModel;
    private bool _menu;
    private EventDelegate _eventDelegate;

    private void Awake()
    {
        // If no object has the tag, GetComponent is called on null and throws.
        GameObject windowModelGO = GameObject.FindGameObjectWithTag("WindowModel");
        _windowModel = windowModelGO.GetComponent<WindowModel>();

        GameObject levelModelGO = GameObject.FindGameObjectWithTag("LevelModel");
        _levelModel = levelModelGO.GetComponent<LevelModel>();
    }

    void Start(){
        Reset();
    }

    void OnLevelWasLoaded(int level)
    {
        // Any other WindowController instance ignores the scene load.
        if (SingletonController.Instance.windowController != this)
            return;

        // Scene index 0 is the menu, and any higher index is a game level; a negative index does
        // nothing.
        if(level > 0)
        {
            _menu = false;
            _windowModel.SetGameWindow();
            LoadedGame();
        }else if(level == 0)
        {
            Ad_Manager.counter = 0;
            _menu = true;
            _windowModel.SetMenuWindow();
            LoadedMenu();
        }
    }

    private void CheckCompletedLevel()
    {
        int levelId = _levelModel.LastCompletedLevelId;

        // -1 means no level has been completed yet, so the loading window is chosen instead of
        // level selection.
        if(levelId == -1)
        {
            _windowModel.SetLoadingWindow();
        }else
        {
            _windowModel.SetLevelsWindow();
        }
    }

    public void Reset()
    {
        _windowModel.Reset();
        CheckCompletedLevel();
    }

    public void SetLoseWindow()
    {
        _windowModel.SetLoseDialog();

        // The lose dialog attaches the ad only once the counter reaches 2; zeroing it means the
        // count has to reach 2 again.
        if(Ad_Manager.counter >= 2){
            Ad_Manager.counter = 0;

            UIButton button = showAdBtn.GetComponent<UIButton>();
            _eventDelegate = new EventDelegate(this,"ShowAd");
            button.onClick.Add(_eventDelegate);
        }
    }
    public void SetWinWindow()
    {
        _windowModel.SetWinDialog();

        UIButton button = showAdBtn.GetComponent<UIButton>();
        _eventDelegate = new EventDelegate(this,"ShowAd");
        button.onClick.Add(_eventDelegate);

    }
    public void SetPauseWindow()
    {
        _windowModel.SetPauseDialog();
    }
    public void SetCongratulationsWindow(EventDelegate eventDelegate)
    {
        _windowModel.SetCongratulationsDialog (eventDelegate);
    }

    public IEnumerator SwitchWindow() {

        // The delay comes before the click, so the window set in OnLevelWasLoaded is already
        // stored on the model.
        yield return new WaitForSeconds(0.5f);
        UIButton btn = switchBtn.GetComponent<UIButton>();
        // Simulates a click, so the button's own handlers run; an absent receiver is not an error.
        btn.SendMessage("OnClick",SendMessageOptions.DontRequireReceiver);

        if (_menu) {
            Reset();
        } else {
            // Game scenes wait another half second before resetting the health bar.
            yield return new WaitForSeconds(0.5f);
            gameManager.ResetHealthBar();
        }
    }

    private void LoadedGame()
    {
        StartCoroutine ("SwitchWindow");
    }
    private void LoadedMenu()
    {
        StartCoroutine("SwitchWindow");
    }

    public void ShowAd()
    {
        adManger.ShowInterstitial ();

        UIButton button = showAdBtn.GetComponent<UIButton>();
        // Removing the stored delegate makes the ad a one-shot for that dialog.
        button.onClick.Remove(_eventDelegate);
    }
}
