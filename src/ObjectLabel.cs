/*
 * Shows a GUIText label above this object's parent at the parent's viewport position. Start picks
 * the camera, scales the font to the screen height and takes the parent as the target. Text that
 * is set before Start is kept and applied on the next Update.
 */
using UnityEngine;

[RequireComponent(typeof(GUIText))]
public class ObjectLabel : MonoBehaviour {
	//An empty game object with its position on the head of target
	private Transform target;	
	
	public Vector3 offset = Vector3.zero;
	
	public bool clampToScreen = false;
	
	//out of the screen
	public float clampBorderSize = 0.05f;
	
	public bool useMainCamera = true;
	
	public Camera cameraToUse;
	
	//current camera
	private Camera cam;
	
	// this transform
	private Transform thisTransform;
	
	//the transform of the camera
	private Transform camTransform;
	
	private bool IsUpdated = false;
	
	private GUIText mText;

	public bool IsUpdateParentPosision;

	private bool IsNeedChangeText =false;

	private string currentText = string.Empty;
	
	private static float SCREEN_HEIGHT_SIMULATE = 600;

	// Use this for initialization
	void Start () {
		thisTransform = transform;

		if(useMainCamera){
			cam = Camera.main;
		}else{
			cam = cameraToUse;
		}
		camTransform = cam.transform;

		// Fonts are sized for a screen 600 pixels tall. On a 1200-pixel screen ratioSize is 2, so
		// a 20-point font becomes 40.
		float ratioSize = Screen.height / SCREEN_HEIGHT_SIMULATE;

		mText = transform.gameObject.GetComponent<GUIText>();
		int fontSize = mText.fontSize;
		mText.fontSize = (int)(ratioSize * fontSize);
		target = this.transform.parent;
	}


	public void SetText(string mess){
		if(mText != null){
			mText.text = mess;
			IsNeedChangeText = false;
		}else{
			IsNeedChangeText = true;
		}

		currentText = mess;
	}
	
	
	public string Text 
	{
		get
		{
			return mText == null ?  string.Empty : mText.text;
		}
		set
		{
			if(mText != null){
				mText.text = value;
				IsNeedChangeText = false;
			}else{
				IsNeedChangeText = true;
			}

			currentText = value;
		}
	}
	
	public Color Color
	{
		get 
		{
			return mText.color;
		}
		set 
		{
			if(mText != null)
				mText.color = value;
		}
	}
	
	// Update is called once per frame


	void Update () {
		if(!IsUpdated || IsUpdateParentPosision){
			// The position is written in viewport units because GUIText draws at its transform
			// position in those units. It is set once, or every frame when IsUpdateParentPosision
			// is true.
			thisTransform.position = cam.WorldToViewportPoint(target.position + offset + new Vector3(0,0,0.01f));
			IsUpdated = true;
		}

		if(IsNeedChangeText){
			SetText(currentText);
		}
	}
}
