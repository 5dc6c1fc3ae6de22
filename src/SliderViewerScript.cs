/*
 * Animates a vertical slide change whenever newSlideIndex differs from currentSlideIndex. The
 * object slides out to topPosition or bottomPosition, jumps to the opposite edge, shows the new
 * slide and eases back to defaultPosition. slideMoveStatus steps through 1, 2 and 3 for these
 * phases, and lerpPosition advances it each time a target is reached. isLerp holds off any new
 * change until the sequence ends.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class SliderViewerScript : MonoBehaviour {
    public List<GameObject> slideList;
    public float slideMoveSpeed = 0.5f;

    public int newSlideIndex;
    public int currentSlideIndex;
    public int lastSlideIndex;

    public Vector3 topPosition;
    public Vector3 bottomPosition;
    public Vector3 defaultPosition;
    public float unsetpos;

    string sniperMoveDirrection;
    int slideMoveStatus = 0;
    bool isLerp = false;

    Vector3 endPosition;
    // Use this for initialization
    void OnEnable () {
        
    }

    private void FixedUpdate()
    {
        if (currentSlideIndex != newSlideIndex && !isLerp)
        {
            lerpPosition();
            lastSlideIndex = currentSlideIndex;
            currentSlideIndex = newSlideIndex;
            slideMoveStatus = 1;
            setSniperNavigation();
        }
        if (isLerp) {
            lerpPosition();
        }
        // During the exit phase the previous slide is hidden once the object comes within unsetpos
        // of its exit point, before it fully arrives.
        if (slideMoveStatus == 1 && Vector3.Distance(transform.localPosition, endPosition) < unsetpos)
        {
            slideList[lastSlideIndex].SetActive(false);
        }
    }
    public void enableCurrentWeapon()
    {
        slideList[currentSlideIndex].SetActive(true);
    }
    private void setSniperNavigation()
    {
        // The clamp keeps the index inside slideList. A higher index counts as a move right, which
        // exits toward topPosition and later enters from bottomPosition.
        currentSlideIndex = Mathf.Clamp(currentSlideIndex, 0, slideList.Count - 1);
        bool isRight = currentSlideIndex > lastSlideIndex;
        switch (slideMoveStatus)
        {
            case 0:
                break;
            case 1:
                isLerp = true;
                endPosition = (isRight) ? topPosition : bottomPosition;
                break;
            case 2:
                transform.localPosition = (isRight) ? bottomPosition : topPosition;
                slideList[currentSlideIndex].SetActive(true);
                endPosition = defaultPosition;
                break;
            case 3:
                isLerp = false;
                slideMoveStatus = 0;
                break;
        }
    }
    private void lerpPosition()
    {
        // Because the lerp below never reaches the target exactly, it is snapped once within
        // 0.0005. Each snap moves to the next phase.
        if (Vector3.Distance(transform.localPosition, endPosition) < 0.0005f)
        {
            transform.localPosition = endPosition;
            slideMoveStatus++;
            setSniperNavigation();
        }
        else {
            // Mathf.Sin(0.5) is about 0.48, so with the default speed each fixed step covers
            // roughly half of the remaining distance.
            transform.localPosition = Vector3.Lerp(transform.localPosition, endPosition, Mathf.Sin(slideMoveSpeed));
        }
    }
}
