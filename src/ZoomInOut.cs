/*
 * Touch button that shows imgActive while pressed and, when a touch ends over it, steps the static
 * Gun.IndexZoom by one, up for zoomIn and down for zoomOut, keeping it within 0 to 3.
 */
using UnityEngine;

public class ZoomInOut : MonoBehaviour {

	public enum ButtonType  { zoomIn, zoomOut }
	public GUITexture guiBtn;
	public Texture2D imgActive;
	public Texture2D imgSimple;
	public ButtonType btnType;



	// Use this for initialization
	void Start () {

		guiBtn.texture = imgSimple;

	}
	
	// Update is called once per frame
	void Update () {


		// Every touch is checked, so any finger lifting over the button triggers the action.
		foreach(Touch touch in Input.touches)
		{
			if (guiBtn.HitTest (touch.position))
			{
				if(touch.phase == TouchPhase.Began)
				{
					
					guiBtn.texture = imgActive;
				}
				if(touch.phase == TouchPhase.Ended)
				{
					guiBtn.texture = imgSimple;
					ButtonPressedAction();
				}
			}
		}
		

	}

	void ButtonPressedAction()
	{
		switch (btnType)
		{
			case ButtonType.zoomIn:
			if(Gun.IndexZoom < 3)
			{
				Gun.IndexZoom = Gun.IndexZoom+1;
			}
			else
			{
				
				Gun.IndexZoom = Gun.IndexZoom;
			}
			break;
			
			case ButtonType.zoomOut:
			if(Gun.IndexZoom > 0)
			{
				Gun.IndexZoom = Gun.IndexZoom-1;
			}
			else
			{
				
				Gun.IndexZoom = Gun.IndexZoom;
			}

			break;
		}
	}
}
