/*
 * Shows the selected sniper. Its text fields are filled from Snipers.instance, and a change to
 * newSniperIndex, which is set from outside, plays a horizontal swap of the weapon models. The
 * container slides out to rightPosition or leftPosition, then jumps to the opposite side, where
 * the new model is turned on, and eases back to defaultPosition. sniperMoveStatus counts these
 * phases from 1 to 3, and isLerp holds off further changes until the sequence ends.
 */
using System.Collections.Generic;
using UnityEngine;

public class SniperViewerScript : MonoBehaviour {
    public TextMesh sniperName;
    public TextMesh sniperPrice;
    public TextMesh sniperAccuracy;
    public TextMesh sniperZoom;
    public TextMesh sniperClipSize;

    int currentSniperIndex = 3;
    /// <summary>
    /// Changing this starts the swap on the next FixedUpdate. Both this and currentSniperIndex
    /// start at 3, so Start shows model 3 with no animation.
    /// </summary>
    public int newSniperIndex = 3;
    int lastSniperIndex;

    public List<GameObject> SniperList;
    public GameObject weaponContainer;

    public float sniperMoveSpeed = 0.5f;

    string sniperMoveDirrection;
    int sniperMoveStatus = 0;
    bool isLerp = false;

    Vector3 endPosition;
    public Vector3 rightPosition;
    public Vector3 leftPosition;
    public Vector3 defaultPosition;

    float testTime;

    public float unsetpos;
    // Use this for initialization
    void Start () {
        setSniperInfo();
        SniperList[currentSniperIndex].SetActive(true);
    }

    private void FixedUpdate()
    {
        if (currentSniperIndex != newSniperIndex && !isLerp)
        {
            lerpPosition();
            lastSniperIndex = currentSniperIndex;
            currentSniperIndex = newSniperIndex;
            // The texts update as soon as the swap starts, before the new model appears.
            setSniperInfo();
            sniperMoveStatus = 1;
            setSniperNavigation();
        }
        if (isLerp) {
            lerpPosition();
        }
        // During the exit phase the previous model is hidden once the container comes within
        // unsetpos of its exit point.
        if (sniperMoveStatus == 1 && Vector3.Distance(weaponContainer.transform.localPosition, endPosition) < unsetpos)
        {
            SniperList[lastSniperIndex].SetActive(false);
        }
    }
    private void setSniperInfo()
    {
        // The name gets " :" appended and the price gets "$" appended, so a price of 500 shows as
        // "500$".
        Sniper sniper = Snipers.instance.getByIndex(currentSniperIndex);
        sniperName.text = sniper.name + " :";
        sniperPrice.text = sniper.price + "$";
        sniperClipSize.text = sniper.clipSize.ToString();
    }
    private void setSniperNavigation() {
        bool isRight = (currentSniperIndex > lastSniperIndex);
        switch (sniperMoveStatus)
        {
            case 0:
                break;
            case 1:
                isLerp = true;
                endPosition = (isRight) ? rightPosition : leftPosition;
                break;
            case 2:
                // The container jumps to the side opposite its exit, so the new model enters from
                // the other edge.
                weaponContainer.transform.localPosition = (isRight) ? leftPosition : rightPosition;
                SniperList[currentSniperIndex].SetActive(true);
                endPosition = defaultPosition;
                break;
            case 3:
                isLerp = false;
                sniperMoveStatus = 0;
                break;
        }
    }
    private void hideObject()
    {
        SniperList[lastSniperIndex].SetActive(false);
    }
    private void lerpPosition()
    {
        if (Vector3.Distance(weaponContainer.transform.localPosition, endPosition) < 0.0005f)
        {
            weaponContainer.transform.localPosition = endPosition;
            sniperMoveStatus++;
            setSniperNavigation();
        }
        else {
            // With the default speed of 0.5, Sin gives about 0.48, so each step closes roughly
            // half of the remaining gap until the 0.0005 snap above.
            weaponContainer.transform.localPosition = Vector3.Lerp(weaponContainer.transform.localPosition, endPosition, Mathf.Sin(sniperMoveSpeed));
        }
    }
}
