/*
 * Toggles sound effects and music through the sound manager and keeps ON/OFF labels in sync. On
 * close it saves the current volumes into the game status.
 */
using UnityEngine;

public class SettingsPopup : GenericPopup
{
    #region UNITY METHODS
    /// <summary>
    /// The volume fields cache what the sound manager last reported, and ClosePopup saves these
    /// values.
    /// </summary>
    GameStatus gameStatus;
    TextMesh textSound,textMusic;
    float fxVolume,musicVolume;

    public override void Start()
    {
        base.Start();
        gameStatus = Singleton<GameManager>.Instance.GetGameStatus();
        textMusic = GameObject.Find("MusicButtonText").GetComponent<TextMesh>();
        textSound = GameObject.Find("SoundButtonText").GetComponent<TextMesh>();
        UpdateTexts();
    }
    #endregion

    #region UI BUTTONS RELATED


    /// <summary>
    /// A volume of exactly 0 shows OFF, and any other value shows ON.
    /// </summary>
    void UpdateTexts()
    {
        fxVolume = soundManager.GetFxVolume();
        musicVolume = soundManager.GetMusicVolume();
        if(fxVolume ==0)
        {
            textSound.text= "SOUND OFF";
        }
        else
        {
            textSound.text = "SOUND ON";
        }
        if(musicVolume ==0)
        {
            textMusic.text = "MUSIC OFF";
        }
        else
        {
            textMusic.text = "MUSIC ON";
        }
    }

    public override void PerformClickActionsPopup(GameObject button)
    {
        base.PerformClickActionsPopup(button);

        if (button.name == AllButtons.SoundButton_SettingsPopup.ToString())
        {
            // Refreshing after each toggle keeps the cached volumes current for ClosePopup.
            soundManager.ChangeFxState();
            UpdateTexts();
        }
        if (button.name == AllButtons.MusicButton_SettingsPopup.ToString())
        {
            Debug.Log("sound manager"+ soundManager);
            soundManager.ChangeMusicState();
            UpdateTexts();
        }
        if (button.name == AllButtons.CloseButton_SettingsPopup.ToString())
        {
            ClosePopup();
        }

        
    }
    /// <summary>
    /// The save happens before base.ClosePopup, so the values are stored before the popup goes
    /// away.
    /// </summary>
    public override void ClosePopup()
    {
        gameStatus.savedProperties.fxVolume = fxVolume;
        gameStatus.savedProperties.musicVolume = musicVolume;
        gameStatus.SaveGameStatus();
        base.ClosePopup();
    }
    #endregion
}
