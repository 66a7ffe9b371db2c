/*
 * Turns an NGUI sprite into a touch button that tracks one press at a time, by mouse or by finger,
 * against the object NGUI reports under the pointer, and reports held and released states for Key
 * to the static bTouch class. isPressState stays true only while the pointer has remained on the
 * sprite since the press, so sliding off downgrades the press. When ButtonColor is set, the sprite
 * color eases toward PressedColor while pressed and back to its starting color afterwards.
 */
using UnityEngine;

public class bTouchButtonNGUI : MonoBehaviour
{
	public string Key;
	public bool SimulateTouch;
	public bool ButtonColor;
	Color DefaultColor;
	UISprite nguisprite;
	public bool PressedColorOnlyInState = true;
	public Color PressedColor = new Color(1.0f,1.0f,1.0f,0.5f);
	public float DurationColor= 0.2f;
	/// <summary>
	/// -1 means no press is tracked; mouse presses use 1 and touches use the finger's id.
	/// </summary>
	int ID = -1;
	bool isPressState;
	bool PressingColor;
	
	void Start()
	{
		nguisprite = GetComponent<UISprite>();
		if(ButtonColor)
		DefaultColor = nguisprite.color;
	}
	void Update()
	{	
		if(ButtonColor)
		AnimationColor();
	
		if(SimulateTouch)
		InputMouse();
		else
		InputTouch();
	}	
	
	void AnimationColor()
	{
		if(PressingColor)
		{
			// The lerp factor is deltaTime*100*DurationColor, e.g. 0.0167*100*0.2≈0.33 per frame
			// at 60 fps, so a larger DurationColor converges faster and a factor of 1 or more
			// snaps at once.
			nguisprite.color=Color.Lerp(nguisprite.color,PressedColor,Time.deltaTime*100*DurationColor);
		}
		else
		{
			if(nguisprite.color != DefaultColor)
			nguisprite.color=Color.Lerp(nguisprite.color,DefaultColor,Time.deltaTime*100*DurationColor);	
		}
	}
	void InputMouse()
	{	
			
		if( Input.GetMouseButtonDown(0) && UICamera.hoveredObject == nguisprite.gameObject)
		{
			ID = 1;
			PressingColor = true;
			isPressState = true;
		}
		
		// Runs before the held check, so on the release frame ID is already -1 and the held block
		// is skipped.
		if(Input.GetMouseButtonUp(0))
		{
			if(ID == 1)
			{
				if((UICamera.hoveredObject == nguisprite.gameObject))
				{
					if(isPressState)
					bTouch.SetTouchUpState(Key,true);
					bTouch.SetTouchUp(Key);
				}
				else
				{
					bTouch.SetTouchUp(Key);
				}		
			}
			PressingColor = false;
			isPressState = false;
			ID = -1;
		}	
		
		if(Input.GetMouseButton(0) && ID == 1)
		{
			
			if((UICamera.hoveredObject == nguisprite.gameObject))
			{
								
				if(isPressState)
				bTouch.SetTouchState(Key);
				bTouch.SetTouch(Key);
			}
			else
			{
				// Sliding off keeps the press alive but drops the up-state, so a later release
				// over the sprite no longer calls SetTouchUpState(Key,true).
				bTouch.SetTouch(Key);
				bTouch.SetTouchUpState(Key,false);		
				isPressState = false;		
				
				if(PressedColorOnlyInState)
				PressingColor = false;	
			}		
		}	
	}
	void InputTouch()
	{
		int count = Input.touchCount;
		for(int i = 0;i<count;i++)
		{
			Touch t = Input.GetTouch(i);
 			// Only a touch that begins over this sprite is claimed; the fingerId checks below
 			// ignore every other finger.
 			if(t.phase == TouchPhase.Began)
			{						
					if((UICamera.GetTouch(i).current == nguisprite.gameObject))
					{
						ID = t.fingerId;
						PressingColor = true;
						isPressState = true;
					}			
			}
						
			if(t.phase == TouchPhase.Moved || t.phase == TouchPhase.Stationary)
			if(t.fingerId == ID)
			{							
				
				if((UICamera.GetTouch(i).current == nguisprite.gameObject))
				{					
					if(isPressState)
					bTouch.SetTouchState(Key);
					bTouch.SetTouch(Key);
				}
				else
				{					
					bTouch.SetTouch(Key);
					bTouch.SetTouchUpState(Key,false);
					isPressState = false;	
					
					if(PressedColorOnlyInState)
					PressingColor = false;	
				}
				

			}

			if(t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled)
			if(t.fingerId == ID)
			{
				if((UICamera.GetTouch(i).current == nguisprite.gameObject))
				{					
					if(isPressState)
					bTouch.SetTouchUpState(Key,true);
					bTouch.SetTouchUp(Key);
				}
				else
				{					
					bTouch.SetTouchUp(Key);	
				}
				PressingColor = false;
				isPressState = false;
				ID = -1;
			}					
		}		
	}
}
