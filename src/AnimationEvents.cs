/*
 * Public parameterless methods that each play one fixed effect sound by name through the
 * GameManager singleton's sound manager. Having no parameters, they can be picked as targets of
 * Unity animation events or inspector events. Each call looks up Singleton<GameManager>.Instance
 * anew, so the GameManager must exist whenever one of them fires, and the name must match a clip
 * the sound manager knows.
 */
using UnityEngine;

public class AnimationEvents : MonoBehaviour
{
    /// <summary>
    /// Plays the clip keyed "Pop3", not one named after the method.
    /// </summary>
    public void PlayPopSound(){
        Singleton<GameManager>.Instance.GetSoundManager().AddFxSound("Pop3");
    }

    public void PlayPop1Sound(){
        Singleton<GameManager>.Instance.GetSoundManager().AddFxSound("Pop1");
    }

    /// <summary>
    /// The three level-complete methods differ only in the x1, x2 or x3 suffix of the key.
    /// </summary>
    public void PlayLevelCompletex1Sound(){
        Singleton<GameManager>.Instance.GetSoundManager().AddFxSound("LevelCompletedx1");
    }

    public void PlayLevelCompletex2Sound(){
        Singleton<GameManager>.Instance.GetSoundManager().AddFxSound("LevelCompletedx2");
    }

    public void PlayLevelCompletex3Sound(){
        Singleton<GameManager>.Instance.GetSoundManager().AddFxSound("LevelCompletedx3");
    }

    /// <summary>
    /// In and Out are separate clips, each needing its own call.
    /// </summary>
    public void PlayTitlePopInSound(){
        Singleton<GameManager>.Instance.GetSoundManager().AddFxSound("TitlePop_In");
    }

    public void PlayTitlePopOutSound(){
        Singleton<GameManager>.Instance.GetSoundManager().AddFxSound("TitlePop_Out");
    }

    /// <summary>
    /// Keys Button_Pop00 to Button_Pop03 are numbered, while the later button keys use letters A to
    /// J.
    /// </summary>
    public void PlayButtonPop00Sound(){
        Singleton<GameManager>.Instance.GetSoundManager().AddFxSound("Button_Pop00");
    }

    public void PlayButtonPop01Sound(){
        Singleton<GameManager>.Instance.GetSoundManager().AddFxSound("Button_Pop01");
    }

    public void PlayButtonPop02Sound(){
        Singleton<GameManager>.Instance.GetSoundManager().AddFxSound("Button_Pop02");
    }

    public void PlayButtonPop03Sound(){
        Singleton<GameManager>.Instance.GetSoundManager().AddFxSound("Button_Pop03");
    }

    /// <summary>
    /// Plays "Button_PopOut", a key distinct from both the numbered and the lettered button pops.
    /// </summary>
    public void PlayButtonPopOutSound(){
        Singleton<GameManager>.Instance.GetSoundManager().AddFxSound("Button_PopOut");
    }

    public void PlayPopUpInSound(){
        Singleton<GameManager>.Instance.GetSoundManager().AddFxSound("PopUp_In");
    }

    public void PlayPopUpOutSound(){
        Singleton<GameManager>.Instance.GetSoundManager().AddFxSound("PopUp_Out");
    }

    /// <summary>
    /// Woosh keys follow the same _In/_Out suffix scheme as the title and pop-up keys.
    /// </summary>
    public void PlayWooshInSound(){
        Singleton<GameManager>.Instance.GetSoundManager().AddFxSound("Woosh_In");
    }

    public void PlayWooshOutSound(){
        Singleton<GameManager>.Instance.GetSoundManager().AddFxSound("Woosh_Out");
    }

    /// <summary>
    /// The lettered button methods below map one to one onto keys Button_PopA through Button_PopJ;
    /// adding a letter means adding both a method and a clip with that exact name.
    /// </summary>
    public void PlayButtonPopASound(){
        Singleton<GameManager>.Instance.GetSoundManager().AddFxSound("Button_PopA");
    }

    public void PlayButtonPopBSound(){
        Singleton<GameManager>.Instance.GetSoundManager().AddFxSound("Button_PopB");
    }

    public void PlayButtonPopCSound(){
        Singleton<GameManager>.Instance.GetSoundManager().AddFxSound("Button_PopC");
    }

    public void PlayButtonPopDSound(){
        Singleton<GameManager>.Instance.GetSoundManager().AddFxSound("Button_PopD");
    }

    public void PlayButtonPopESound(){
        Singleton<GameManager>.Instance.GetSoundManager().AddFxSound("Button_PopE");
    }

    public void PlayButtonPopFSound(){
        Singleton<GameManager>.Instance.GetSoundManager().AddFxSound("Button_PopF");
    }

    public void PlayButtonPopGSound(){
        Singleton<GameManager>.Instance.GetSoundManager().AddFxSound("Button_PopG");
    }

    public void PlayButtonPopHSound(){
        Singleton<GameManager>.Instance.GetSoundManager().AddFxSound("Button_PopH");
    }

    public void PlayButtonPopISound(){
        Singleton<GameManager>.Instance.GetSoundManager().AddFxSound("Button_PopI");
    }

    public void PlayButtonPopJSound(){
        Singleton<GameManager>.Instance.GetSoundManager().AddFxSound("Button_PopJ");
    }
}
