/*
 * Stores the currently selected window animation and state name, plus a separate dialog pair, for
 * other code to read. Each Set method copies one inspector-configured pair into these properties.
 * The pause dialog reuses the game pair, and the lose and win dialogs reuse the loading pair. The
 * congratulations dialog attaches an outside delegate to buttonMore and disables that button's
 * UIPlayAnimation components. Reset clears the window pair and undoes that hook.
 */
using UnityEngine;

public class WindowModel : MonoBehaviour
{
    /// <summary>
    /// Becomes null and empty after Reset until a Set method runs.
    /// </summary>
    public Animation Animation
    {
        get{ return _animation; }
        private set{ _animation = value; }
    }
    public string StateName
    {
        get{ return _stateName; }
        private set{ _stateName = value; }
    }

    /// <summary>
    /// Reset leaves this pair alone, so the last dialog choice persists.
    /// </summary>
    public Animation DialogAnimation
    {
        get{ return _dialogAnimation; }
        private set{ _dialogAnimation = value; }
    }
    public string DialogStateName
    {
        get{ return _dialogStateName; }
        private set{ _dialogStateName = value; }
    }


    [Header ("Animation&State")]
    public Animation animationLoading;
    public string stateNameLoading;

    public Animation animationLevels;
    public string stateNameLevels;

    public Animation animationGame;
    public string stateNameGame;

    public Animation animationDialog;
    public string stateNameDialog;

    public Animation animationMenu;
    public string stateNameMenu;

    public GameObject buttonMore;

    private Animation _animation;
    private string _stateName;

    private Animation _dialogAnimation;
    private string _dialogStateName;

    /// <summary>
    /// Kept so Reset can remove the delegate later; it is not cleared, so every later Reset removes
    /// it again and re-enables the animations.
    /// </summary>
    private EventDelegate _eventDelegate;

    public void SetLoadingWindow()
    {
        Animation = animationLoading;
        StateName = stateNameLoading;
    }
    public void SetLevelsWindow()
    {
        Animation = animationLevels;
        StateName = stateNameLevels;
    }
    public void SetGameWindow()
    {
        Animation = animationGame;
        StateName = stateNameGame;
    }
    public void SetMenuWindow()
    {		
        Animation = animationMenu;
        StateName = stateNameMenu;
    }
    public void Reset()
    {
        Animation = null;
        StateName = string.Empty;


        // Only a congratulations dialog set at least once needs buttonMore restored.
        if(_eventDelegate != null)
        {
            UIButton button = buttonMore.GetComponent<UIButton>();
            button.onClick.Remove (_eventDelegate);

            UIPlayAnimation[] pa = buttonMore.GetComponents<UIPlayAnimation>();
            for (int i = 0; i < pa.Length; i++) {

                pa[i].enabled = true;
            }
        }
    }


    public void SetPauseDialog()
    {
        DialogAnimation = animationGame;
        DialogStateName = stateNameGame;
    }
    public void SetLoseDialog()
    {
        DialogAnimation = animationLoading;
        DialogStateName = stateNameLoading;
    }
    public void SetWinDialog()
    {
        DialogAnimation = animationLoading;
        DialogStateName = stateNameLoading;
    }

    public void SetCongratulationsDialog(EventDelegate eventDelegate)
    {
        _eventDelegate = eventDelegate;
        UIButton button = buttonMore.GetComponent<UIButton>();
        button.onClick.Add(_eventDelegate);

        // With these disabled, clicking buttonMore stops playing its animations while the delegate
        // is attached.
        UIPlayAnimation[] pa = buttonMore.GetComponents<UIPlayAnimation>();
        for (int i = 0; i < pa.Length; i++) {

            pa[i].enabled = false;
        }
    }
}
