/*
 * Holds the text and pause flag for a two-button dialog. Each Set method overwrites all five
 * values for one situation, so the last call wins. The private setters leave these methods as the
 * only way to change them. IsPause is true for the pause and reset states and false for lose, win
 * and congratulations.
 */
using System;
using UnityEngine;

public class DialogModel : MonoBehaviour
{
    #region Fields

    /// <summary>
    /// The text fields stay null until a Set method or ResetDialod runs.
    /// </summary>
    private string _dialogHeader;
    private string _dialogMessage;
    private string _dialogButtonOne;
    private string _dialogButtonTwo;
    /// <summary>
    /// Starts true, matching the flag ResetDialod sets.
    /// </summary>
    private bool _isPause = true;

    #endregion

    #region Properties

    public string DialogHeader
    {
        get { return _dialogHeader; }
        private set { _dialogHeader = value; }
    }

    public string DialogMessage
    {
        get { return _dialogMessage; }
        private set { _dialogMessage = value; }
    }

    public string DialogButtonOne
    {
        get { return _dialogButtonOne; }
        private set { _dialogButtonOne = value; }
    }

    public string DialogButtonTwo
    {
        get { return _dialogButtonTwo; }
        private set { _dialogButtonTwo = value; }
    }

    public bool IsPause
    {
        get { return _isPause; }
        private set { _isPause = value; }
    }

    #endregion


    /// <summary>
    /// The pause dialog has an empty message line.
    /// </summary>
    public void SetPauseDialog()
    {
        DialogHeader = "PAUSE";
        DialogMessage = String.Empty;
        DialogButtonOne = "MENU";
        DialogButtonTwo = "RESUME";
        IsPause = true;
    }

    public void SetLoseDialog()
    {
        DialogHeader = "LOSE";
        DialogMessage = "what would you like to do?";
        DialogButtonOne = "MENU";
        DialogButtonTwo = "RETRY";
        IsPause = false;
    }

    public void SetWinDialog()
    {
        DialogHeader = "WIN";
        DialogMessage = String.Empty;
        DialogButtonOne = "MENU";
        DialogButtonTwo = "NEXT";
        IsPause = false; 
    }

    /// <summary>
    /// Restores placeholder texts and the starting pause flag.
    /// </summary>
    public void ResetDialod()
    {
        DialogHeader = "HEADER";
        DialogMessage = "TEXT";
        DialogButtonOne = "BUTTON1";
        DialogButtonTwo = "BUTTON2";
        IsPause = true;
    }

    public void SetCongratulationsDialog()
    {
        DialogHeader = "CONGRATULATIONS";
        DialogMessage = "Congratulations! You’ve beaten all the levels. Why not try one of our other games.";
        DialogButtonOne = "MENU";
        DialogButtonTwo = "MORE";
        IsPause = false;
    }
}
