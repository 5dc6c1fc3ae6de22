/*
 * Turns InputManager's shared click, hold and release fields into slide changes for a
 * SliderViewerScript and, when isSlideList is set, a SlideListScript. Arrow buttons and vertical
 * swipes on the slider object step currentSlideIndex with wrap-around; short taps on list items
 * pick a slide directly and longer holds drag the list. Each handled event is consumed by nulling
 * its InputManager field. setCurrentSlide pushes the index to slider.newSlideIndex and the list
 * only when it differs.
 */
using UnityEngine;
using System.Collections.Generic;

public class SliderSelectorScript : MonoBehaviour {

	public int currentSlideIndex = 0;
	public SliderViewerScript slider;
	public SlideListScript slideList;
	public List<int> indexList = new List<int>();
	public string nextArrowName, lastArrowName, slideName, sliderName;
	public bool isSlideList;
	public bool isEquip;
	private int clickedSlideId;
	private Camera uiCamera;
	private Vector3 lastTouchPosition = Vector3.zero;
	private float lastTouchPositionY;
	private float lastTouchPositionX;
	private float deltaTouchY;
	public float maxDeltaTouchY = 50f;
	private bool isSliderScrollBlock;
	public float scrollMultipicator = 0.9f;
	private bool slideListTouched;
	private float touchTime;
	private float deltaTouchTime;
	private float slideListTotalScrollLength;

	void OnEnable () {
		uiCamera = MainMenuController.instance.uiCamera;
	}


	void Update () {
		// A frame without a clicked button returns here, before the hold and list handling below.
		if (InputManager.clickedButton == null){
			return;
		}
		if (InputManager.clickedButton == nextArrowName){
			SoundEffects.playSound(SoundEffects.instance.clicks.switchClick);
			InputManager.clickedButton = null;
			// Wraps at the end; with 5 slides, index 4 goes to 0.
			currentSlideIndex = currentSlideIndex < (slider.slideList.Count - 1) ? currentSlideIndex+1 : 0;
			setCurrentSlide();
		} else if (InputManager.clickedButton == lastArrowName){
			SoundEffects.playSound(SoundEffects.instance.clicks.switchClick);
			InputManager.clickedButton = null;
			currentSlideIndex = currentSlideIndex > 0 ? currentSlideIndex-1 : slider.slideList.Count - 1;
			setCurrentSlide();
		} else if (InputManager.clickedHoldedObject == sliderName){
			// Working in screen pixels makes maxDeltaTouchY a pixel distance.
			Vector3 currentPosition = uiCamera.WorldToScreenPoint(InputManager.clickedHoldedObjectPosition);
			float dY = currentPosition.y-lastTouchPositionY;
			float dX = currentPosition.x-lastTouchPositionX;
			// A zero last y marks the first frame of a hold, whose delta is skipped; only mostly
			// vertical moves (|dX| < |dY|) add up.
			if (lastTouchPositionY!= 0){
				if (Mathf.Abs(dX)<Mathf.Abs(dY)){
					deltaTouchY += dY;
				}
			}
			lastTouchPositionY = currentPosition.y;
			lastTouchPositionX = currentPosition.x;
			InputManager.clickedButton = null;
			// After one swipe fires, the block stops further steps until the hold ends and the
			// else branch clears it.
			if (isSliderScrollBlock){
				return;
			}
			// Screen y grows upward, so with maxDeltaTouchY 50 a downward drag totalling over 50
			// pixels steps back one slide.
			if (deltaTouchY<-maxDeltaTouchY){
				SoundEffects.playSound(SoundEffects.instance.clicks.swipeClick);
				isSliderScrollBlock = true;
				deltaTouchY = 0f;
				lastTouchPositionY = 0f;
				lastTouchPositionX = 0f;
				currentSlideIndex = currentSlideIndex > 0 ? currentSlideIndex-1 : slider.slideList.Count - 1;
				setCurrentSlide();
			} 
			else {
				if (deltaTouchY>maxDeltaTouchY){
					SoundEffects.playSound(SoundEffects.instance.clicks.swipeClick);
					isSliderScrollBlock = true;
					deltaTouchY = 0f;
					lastTouchPositionY = 0f;
					lastTouchPositionX =0f;
					currentSlideIndex = currentSlideIndex < (slider.slideList.Count - 1) ? currentSlideIndex+1 : 0;
					setCurrentSlide();
				} 
			}
		} else {
			// A released hold always starts the next one afresh, swiped or not.
			if (InputManager.clickedHoldedObject != sliderName){
				isSliderScrollBlock = false;
				deltaTouchY = 0f;
				lastTouchPositionY = 0f;
				lastTouchPositionX =0f;
			}
		}
		if (isSlideList){
			scrollSlideList();
		}
	}

	private void setCurrentSlide(){
		// An unchanged index leaves the slider and list untouched.
		if (slider.newSlideIndex != currentSlideIndex){
			slider.newSlideIndex = currentSlideIndex;
			if (isSlideList){
				slideList.setCurretnPosition(currentSlideIndex);
			}
		}
	}

	/// <summary>
	/// Sets the index on this script, the list and the viewer first; the private overload then
	/// pushes it to newSlideIndex only if that still differs. slideList is used here whatever
	/// isSlideList is.
	/// </summary>
	public void setCurrentSlide(int slideIndex){
		currentSlideIndex = slideIndex;
		slideList.currentSlide = slideIndex;
		slider.currentSlideIndex = slideIndex;
		setCurrentSlide();
	}

	public void enableCurrentWeapon(){
		slider.enableCurrentWeapon();
	}

	private void scrollSlideList(){
		// A press on a list item records its time and screen position as the start of a tap or
		// drag.
		if (InputManager.clickedButton != null && InputManager.clickedButton.StartsWith(slideName)){
			touchTime = Time.time;
			InputManager.clickedButton = null;
			lastTouchPosition = uiCamera.WorldToScreenPoint(InputManager.clickedHoldedObjectPosition);
			slideListTouched = true;
		}
		if (InputManager.clickedButtonUp != null && InputManager.clickedButtonUp.StartsWith(slideName)){
			deltaTouchTime = Time.time-touchTime;
			// A release within 0.2 seconds counts as a tap. The item's last name character is
			// parsed as its id, so a name ending in 7 picks 7; a non-digit makes TryParse give 0.
			if (deltaTouchTime  <0.2f){
				int.TryParse(InputManager.clickedButtonUp.Substring(InputManager.clickedButtonUp.Length-1,1),out clickedSlideId);
				if (isEquip){
					// In equip mode the parsed digit is looked up in indexList; IndexOf returns -1
					// when it is absent, and such a tap keeps the current slide.
					clickedSlideId =  indexList.IndexOf(clickedSlideId);
				}
				if (clickedSlideId >= 0){
					currentSlideIndex = clickedSlideId;
					setCurrentSlide();
				}
				SoundEffects.playSound(SoundEffects.instance.clicks.zoomMove);
				InputManager.clickedButtonUp = null;			
			} else {
				// A longer hold counts as a drag end, so the list snaps to its grid.
				slideList.correctPosition();
				slideListTotalScrollLength = 0;
				lastTouchPosition = Vector3.zero;
				InputManager.clickedButtonUp = null;
			}
			deltaTouchTime = 0;
			slideListTouched = false;
		} else {
			if (InputManager.clickedHoldedObject.StartsWith(slideName)){
				Vector3 touchPosition = uiCamera.WorldToScreenPoint(InputManager.clickedHoldedObjectPosition);
				Vector3 deltaTouchPosition =  touchPosition-lastTouchPosition;
				// Scaling by 1000/Screen.width keeps the drag size independent of resolution; 10
				// pixels on a 1000-wide screen with multiplier 0.9 passes 9.
				slideList.lerpPosition(deltaTouchPosition.y*scrollMultipicator*1000/Screen.width);
				// The sound plays only for mostly vertical moves above 0.02 pixels.
				if (Mathf.Abs(deltaTouchPosition.y)>0.02f){
					if (Mathf.Abs(deltaTouchPosition.x)<Mathf.Abs(deltaTouchPosition.y)){
						SoundEffects.playSound(SoundEffects.instance.clicks.zoomMove, 0.3f);
					}
				}
				slideListTotalScrollLength += deltaTouchPosition.y;
				lastTouchPosition = touchPosition;
				InputManager.clickedHoldedObject = null;
			} else if (slideListTouched){
				slideList.correctPosition();
				slideListTotalScrollLength = 0;
				lastTouchPosition = Vector3.zero;
				InputManager.clickedButtonUp = null;
				slideListTouched = false;
			}
		}
	}
}
