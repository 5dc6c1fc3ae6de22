/*
 * Turns button clicks reported through InputManager.clickedButton into a selected sniper index. It
 * pushes that index to the viewer, which swaps the model and its stats, and to the slider, which
 * scrolls the thumbnail strip. The index starts at 3, the same starting index both of those
 * components use.
 */
using UnityEngine;

public class SniperSelectorScript : MonoBehaviour {
    public GameObject leftArrow;
    public GameObject rightArrow;

    public SniperSliderScript slider;
    public SniperViewerScript viewer;

    int currentSniperIndex = 3;
    int sniperCount;

    float tuchMoveLength;
    // Use this for initialization
    void Start () {
        // The count is read once at start, and the arrow buttons wrap around it.
        sniperCount = Snipers.instance.getSnipers().Count;
	}
	void Update () {
        string buttonName = InputManager.clickedButton;
		switch (buttonName)
        {
            case "SniperSelector_RightArrowButton":
                // Clearing the shared value means this click is handled only once.
                InputManager.clickedButton = null;
                // Wraps past the end. With 5 snipers, index 4 goes back to 0.
                currentSniperIndex = (currentSniperIndex < sniperCount - 1) ? currentSniperIndex + 1 : 0;
                viewer.newSniperIndex = currentSniperIndex;
                slider.setCurretnPosition(currentSniperIndex);
                SoundEffects.playSound(SoundEffects.instance.clicks.switchClick);
                break;
            case "SniperSelector_LeftArrowButton":
                InputManager.clickedButton = null;
                // Wraps below zero, so index 0 goes to the last sniper.
                currentSniperIndex = (currentSniperIndex > 0) ? currentSniperIndex - 1 : sniperCount - 1;
                viewer.newSniperIndex = currentSniperIndex;
                slider.setCurretnPosition(currentSniperIndex);
                Debug.Log("sdfgdsafg");
                SoundEffects.playSound(SoundEffects.instance.clicks.switchClick);
                break;
            default:
                // Only the last character is parsed, so "SniperSlide7" selects index 7, and only
                // indices 0 to 9 can be reached this way.
                if (buttonName != null && buttonName.StartsWith("SniperSlide"))
                {
                    currentSniperIndex = int.Parse(buttonName.Substring(buttonName.Length - 1, 1));
                    viewer.newSniperIndex = currentSniperIndex;
                    slider.setCurretnPosition(currentSniperIndex);
                }
                break;
        }
	}
}
