/*
 * Gives a button a hover look by swapping its SpriteRenderer sprite and/or scaling a target
 * transform. The input manager's onButtonHover event sets two flags when the hovered object's name
 * equals this object's name; Update applies and then clears them, so the hover look lasts only
 * while the event keeps firing each frame.
 */
using UnityEngine;

public class ChangeSpriteButtonStates : MonoBehaviour {
    public Sprite normalTexture;
    public Sprite hoverTexture;
    public bool scale = false;
    public bool sprite = false;
    public float scaleValue;
    public Transform objToScale;
    private SpriteRenderer BG;
    private IInput inputManager;
    Vector3 currentScale;
    bool buttonHoveredScale = false;
    bool buttonHoveredSprite = false;

    void OnDestroy(){
        inputManager.onButtonHover -= ButtonHovered;
    }

    void ButtonHovered(GameObject button){
        if(button.name == gameObject.name){
            buttonHoveredScale = true;
            buttonHoveredSprite = true;
        }
    }

    void Start(){
        BG = gameObject.GetComponent<SpriteRenderer>();
        inputManager = Singleton<GameManager>.Instance.GetInputManager();
        inputManager.onButtonHover += ButtonHovered;
        // Read even when scale is false, so objToScale must be assigned.
        currentScale = objToScale.localScale;
    }

    void ChangeSprite(){
        if(buttonHoveredSprite){
            if(BG.sprite != hoverTexture){
                BG.sprite = hoverTexture;
            }
        }else{
            if(BG.sprite != normalTexture){
                BG.sprite = normalTexture;
            }
        }
        buttonHoveredSprite = false;
    }

    void ChangeScale(){
        if(buttonHoveredScale){
            // Example: resting scale (1, 1, 1) and scaleValue 1.2 give (1.2, 1.2, 1.2) while
            // hovered, restored on the first frame without a hover event.
            if(objToScale.localScale == currentScale){
                objToScale.localScale = new Vector3(scaleValue,scaleValue,scaleValue);
            }
        }else{
            if(objToScale.localScale != currentScale){
                objToScale.localScale = currentScale;
            }
        }
        buttonHoveredScale = false;
    }

    void Update(){
        if(sprite){
            ChangeSprite();
        }
        if(scale){
            ChangeScale();
        }
    }
}
