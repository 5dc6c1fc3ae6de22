/*
 * Counts the public remainingTime down by frame time and shows it on this object's TextMesh until
 * it reaches zero, then stops updating.
 */
using UnityEngine;

public class BusinessMenuTimerScript : MonoBehaviour
{
    public float remainingTime;
    private TextMesh label;

    void Start()
    {
        label = gameObject.GetComponent<TextMesh>();
    }

    // Update is called once per frame
    void Update()
    {
        if (remainingTime > 0)
        {
            label.text = TimerUtil.timeToString(remainingTime);
            remainingTime -= Time.deltaTime;
        }
    }
}
