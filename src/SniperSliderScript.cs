/*
 * Scrolls a horizontal strip of slide thumbnails toward the selected slide and enlarges that slide
 * and its neighbours. setCurretnPosition sets a target x and rescales the affected slides.
 * FixedUpdate then eases the strip toward that target on every physics step.
 */
using System.Collections.Generic;
using UnityEngine;

public class SniperSliderScript : MonoBehaviour {
    Vector3 currentPosition;
    public Vector3 ordinaryScale;
    public Vector3 currentScale;
    public Vector3 nearScale;

    int currentSlide = 3;
    public List<GameObject> slideList;

    int firstSlide = 3;

    float stepLength =0.07f;

    private void Start()
    {
        // The starting position becomes the target, so the strip stays still until
        // setCurretnPosition is called.
        currentPosition = transform.localPosition;
        setSlide(currentSlide);
    }

    private void FixedUpdate()
    {
        if (Vector3.Distance(currentPosition, transform.localPosition) > 0)
        {
            setPosition();
        }
    }

    private void setPosition()
    {
        // Sin(0.05) is about 0.05, so the strip covers about 5% of the remaining gap per step and
        // is snapped once within 0.0005.
        transform.localPosition = Vector3.Lerp(transform.localPosition, currentPosition, Mathf.Sin(0.05f));
        if (Vector3.Distance(transform.localPosition, currentPosition) < 0.0005f) {
            transform.localPosition = currentPosition;
        }
    }
    private void scaleLerp(int index,Vector3 size)
    {
        if (index < 0 || index >= slideList.Count) {
            return;
        }
        // Sin(1.5) is about 0.997, so this one call sets the scale almost fully. Indices outside
        // the list are skipped, which lets the first and last slides work.
        slideList[index].transform.localScale = Vector3.Lerp(slideList[index].transform.localScale, size, Mathf.Sin(1.5f));
    }
    private void unsetSlide(int index)
    {
        scaleLerp(index - 1, ordinaryScale);
        scaleLerp(index, ordinaryScale);
        scaleLerp(index + 1, ordinaryScale);
    }

    private void setSlide(int index)
    {
        scaleLerp(index - 1, nearScale);
        scaleLerp(index, currentScale);
        scaleLerp(index + 1, nearScale);
    }
    public void setCurretnPosition(int slideId)
    {
        // Slide 3 sits at x = 0, and each index away shifts the strip by 0.07. For example,
        // slideId 5 gives (3 − 5) × 0.07 = −0.14. y and z stay as they are.
        currentPosition = new Vector3((firstSlide - slideId)* stepLength, transform.localPosition.y, transform.localPosition.z);
        // The old neighbours are reset to ordinaryScale before the new ones are enlarged, so any
        // slides that are in both groups end up with the new sizes.
        unsetSlide(currentSlide);
        currentSlide = slideId;
        setSlide(currentSlide);
    }
}
