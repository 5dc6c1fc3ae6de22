/*
 * Moves a vertical list of slides along its local y axis, either easing toward the row of a chosen
 * slide or following drag input. While a drag is active (isScroll), FixedUpdate pulls the list
 * back inside topScrollPosition and bottomScrollPosition and looks for a grid point to settle on;
 * otherwise it eases toward currentPosition. Slides whose world y leaves the band between
 * bottomBorder and topBorder are switched off and back on once inside. The current slide's
 * renderer gets selectedTexture, and setCurretnPosition puts defaultTexture back on the previous
 * one before switching.
 */
using UnityEngine;
using System.Collections.Generic;

public class SlideListScript : MonoBehaviour {

	private Vector3 currentPosition;
	public int firstSlide = 1;
	public int currentSlide;
	private Vector3 firstPostition;
	public float stepLength = 0.07f;
	public float stepSpeed = 0.05f;
	public float topBorder =  -0.15f;
	public float bottomBorder = -0.95f;
	public Texture selectedTexture;
	public Texture defaultTexture;
	public List<Renderer> slideList;
	public List<GameObject> slides;

	private bool isScroll;
	public float scrollSpeedFactor = 40f;
	public float topScrollPosition = -0.2f;
	public float bottomScrollPosition = 1.6f;
	public float slideDistance = 0.2f;

	public Vector3 selectedSlidePosition;

	void Start () {
		firstPostition = transform.localPosition;
		isScroll = false;
		// The target row lies stepLength per slide past firstSlide; with currentSlide 3,
		// firstSlide 1 and stepLength 0.07 it is 0.14 above the start y.
		currentPosition = new Vector3( firstPostition.x,(currentSlide-firstSlide)*stepLength+firstPostition.y,firstPostition.z);
	}

	void OnEnable(){
		checkActiveSlides();
	}

	void FixedUpdate () {
		if ((Vector3.Distance(currentPosition,transform.localPosition)>0&&!isScroll)){
			setPosition();
		}
		checkActiveSlides();
		if (isScroll){
			correctScroll();
			correctPosition();
		}
		// slideList must have an entry at currentSlide; the selected texture is reapplied here
		// whenever currentSlide changes.
		if (slideList[currentSlide].material.mainTexture != selectedTexture){
			slideList[currentSlide].material.mainTexture = selectedTexture;
		}
	}

	public void setCurretnPosition(int slideId){
		isScroll = false;
		// Clearing isScroll cancels any drag so FixedUpdate resumes easing toward this row.
		currentPosition = new Vector3(transform.localPosition.x,(slideId-firstSlide)*stepLength+firstPostition.y,transform.localPosition.z);
		slideList[currentSlide].material.mainTexture = defaultTexture;
		currentSlide = slideId;
	}

	public void lerpPosition(float lerpDistance){
		// Drag input is applied only while y lies between the two scroll limits; past a limit it
		// is ignored until correctScroll eases the list back.
		if (transform.localPosition.y <= bottomScrollPosition){
			if (transform.localPosition.y >= topScrollPosition){
				isScroll = true;
				// Lerp toward position plus direction moves by sin(stepSpeed) times direction;
				// with lerpDistance 40, scrollSpeedFactor 40 and stepSpeed 0.05 that is about 0.05
				// units.
				Vector3 direction = new Vector3(0, lerpDistance/scrollSpeedFactor, 0);
				transform.localPosition = Vector3.Lerp(transform.localPosition,
				                                       transform.localPosition + direction,
				                                       Mathf.Sin(stepSpeed));
			}
		}
	}

	private void setPosition(){
		transform.localPosition = Vector3.Lerp(transform.localPosition,
		                                       currentPosition,
		                                       Mathf.Sin(stepSpeed));
		// Each step closes only about 5% of the gap, so without this snap the approach never
		// reaches zero and the Distance > 0 test in FixedUpdate would keep easing.
		if (Vector3.Distance(transform.localPosition,currentPosition)<0.0005f){
			transform.localPosition = currentPosition;
		}
		checkActiveSlides();
	}

	private void checkActiveSlides(){
		foreach (GameObject curSlide in slides){
			if (curSlide.activeSelf){
				// Comparisons are strict and use world y: a slide sitting exactly on a border
				// keeps whatever state it had. The continue skips the reactivation check for a
				// slide just hidden.
				if (curSlide.transform.position.y < bottomBorder||curSlide.transform.position.y > topBorder){
					curSlide.SetActive(false);
					continue;
				}
			}
			if (!curSlide.activeSelf){
				if (curSlide.transform.position.y > bottomBorder){
					if (curSlide.transform.position.y < topBorder){
					    curSlide.SetActive(true);
					}
				}
			}
		}
	}

	private void correctScroll(){
		if (transform.localPosition.y > bottomScrollPosition){
			// The target sits 0.01 inside the limit so that, once eased back, y is in range again
			// and lerpPosition accepts input.
			Vector3 newPosition = new Vector3(transform.localPosition.x,bottomScrollPosition-0.01f,transform.localPosition.z);
			transform.localPosition = Vector3.Lerp(transform.localPosition,
			                                       newPosition,
			                                       Mathf.Sin (stepSpeed));
		}
		if (transform.localPosition.y < topScrollPosition){
			Vector3 newPosition = new Vector3(transform.localPosition.x,topScrollPosition+0.01f,transform.localPosition.z);
			transform.localPosition = Vector3.Lerp(transform.localPosition,
			                                       newPosition,
			                                       Mathf.Sin (stepSpeed));
		}
	}

	public void correctPosition(){
		// Snaps to grid points slideDistance apart, starting one step below the start y and ending
		// below 1.7. The 0.1 tolerance is half the default step. If no point matches, isScroll stays
		// true.
		for (float i = firstPostition.y-slideDistance; i<1.7f; i += slideDistance){
		if (System.Math.Abs(transform.localPosition.y-i)<=0.1f){
				currentPosition = new Vector3(transform.localPosition.x,i,transform.localPosition.z);
				isScroll = false;
				break;
			} 
		}
	}
}
