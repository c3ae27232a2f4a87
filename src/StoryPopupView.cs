/*
 * Shows one of four story texts, chosen by GameStatus.story, and on a background click moves on to
 * the screen that follows that story. The story value is read once in Start and reused when the
 * click comes, so both steps follow the same story.
 */
using UnityEngine;

public class StoryPopupView : GenericInterfaceView
{


    Story story;
    string titleString = "Hey! \n\nMy name is Pepperoni Pepe and I make pizza!\nI use my scooter to deliver it to the people.\nMy dream is to move to the city and make Pepperoni's\npizza famous!";
    string carStory ="Super!\n\nI've earned enough money to afford a bigger car.\nSurely it will make my deliveries more profitable! ";
    string world1Text ="I'm ready to move in the suburbs, I'll make more\npeople happy with my delicious pizza there!";
    string world2text ="My little bussines has grown so much, I think is time\nto head to the big city.";
    #region UNITY METHODS
    public override void Start()
    {
        base.Start();
        story = Singleton<GameManager>.Instance.GetGameStatus().story;
        TextMesh textMesh = GameObject.Find("StoryText").GetComponent<TextMesh>();
        // A Story value not listed here leaves the text as it is.
        switch(story)
        {
            case Story.TitleStory:
                textMesh.text = titleString;
                break;
            case Story.CarStory:
                textMesh.text = carStory;
                break;
            case Story.World1Story:
                textMesh.text = world1Text;
                break;
            case Story.World2Story:
                textMesh.text = world2text;
                break;
        }
    }


    #endregion

    #region UI BUTTONS RELATED

    public override void PerformClickActions(GameObject button)
    {
        base.PerformClickActions(button);
        if (button.name == AllButtons.CloseBG.ToString())
        {
            // The title and car stories lead to Upgrades, and the world stories lead to
            // LevelSelect.
            switch(story)
            {
                case Story.TitleStory:
                case Story.CarStory:
                    correspondingController.LoadNewInterface(GUIInterfaceNames.Upgrades.ToString(), gameObject, true, LoadingDirection.None_UseInterfaceAnimation);
                    break;
                case Story.World1Story:
                case Story.World2Story:
                    correspondingController.LoadNewInterface(GUIInterfaceNames.LevelSelect.ToString(), gameObject, true, LoadingDirection.None_UseInterfaceAnimation);
                    break;
            }
                // The interface is disabled after every CloseBG click, whether or not a case
                // matched.
                DisableInterface();
                
           
                
        }
    }


    

    #endregion
}
