/*
 * A GUITexture button that reacts to hover and press by swapping to hoverTexture or by growing,
 * then runs its configured action when released. Actions are: load a scene, open a URL,
 * SendMessage to ClassReference using SceneNameOrURL as the method name, or pause or resume by
 * setting Time.timeScale. Pause and resume buttons hide or show themselves each frame depending on
 * timeScale. Layout is given in 960x640 design pixels in scale and is rescaled every frame by the
 * current screen height.
 */
using UnityEngine;
[RequireComponent (typeof(GUITexture))]
public class ButtonController : MonoBehaviour {

	public enum ButtonActions {OpenURL, LoadScene,PauseGame, ResumeGame, CallFuntion, None}
	public float zOrder;
	public ButtonActions action= ButtonActions.None;
	public bool alterTimeScale = true;
	private Vector3 normalVector;
	private Vector3 hoverVector;
	public bool UseHoverScale=true;
	public float HoverScaleFactor = 0.1f;
	public Texture normalTexture, hoverTexture;
	public GameObject ClassReference;
	public string SceneNameOrURL;
	public bool doAdditionalWork = false;
	public bool UseHoverImage = false;
	public float scaling = 0.0f;
	public float designWidth = 960f;
	public float designHeight = 640f;
	public Rect scale=new Rect(0,0,100,100);
	public Transform mTransform(){
		return this.transform;
	}

	public GUITexture mGUITexture(){
		return this.guiTexture;
	}

	/// <summary>
	/// The two hover modes exclude each other: turning one on turns the other off, while turning
	/// one off leaves the other unchanged.
	/// </summary>
	public void SetUseHoverScale(bool v){
		UseHoverScale = v;
		if (UseHoverScale == true)
			UseHoverImage = false;
	}

	public void SetUseHoverImage(bool v){
		UseHoverImage = v;
		if(UseHoverImage == true)
			UseHoverScale = false;

	}

	public void setTexture(Texture texture){
		this.guiTexture.texture=texture;
	}

	/// <summary>
	/// Start zeroes localScale, so normalVector and hoverVector are both zero. The visible hover
	/// growth therefore comes from scaling, which Update applies to pixelInset.
	/// </summary>
	public void SetHoverScaleFactor(float scale){
		HoverScaleFactor = scale;
		hoverVector = new Vector3 (normalVector.x * (1 + HoverScaleFactor), normalVector.y * (1 + HoverScaleFactor), normalVector.z);
	}



	void OnMouseEnter () {
		if (UseHoverImage == true) {
			this.guiTexture.texture = hoverTexture;
		}
		else if (UseHoverScale == true) {
			transform.localScale = hoverVector;
			scaling=HoverScaleFactor;
		}
	}
	
	void OnMouseExit () {
		if (UseHoverImage == true) {
			this.guiTexture.texture = normalTexture;
		}
		else if (UseHoverScale == true) {
			transform.localScale = normalVector;
			scaling=0.0f;
		}
	}

	void OnMouseDown () {
		if (UseHoverImage == true) {
			this.guiTexture.texture = this.gameObject.GetComponent<ButtonController>().hoverTexture;
		}
		else if (UseHoverScale == true) {
			transform.localScale = hoverVector;
			scaling=HoverScaleFactor;
		}
	}
	
	
	void OnMouseUp () {
		if (UseHoverImage == true) {
			this.guiTexture.texture = this.gameObject.GetComponent<ButtonController>().normalTexture;
		}
		else if (UseHoverScale == true) {
			transform.localScale = normalVector;
			scaling=0.0f;
		}

		switch (action) {
		case ButtonActions.LoadScene:
			Application.LoadLevel (SceneNameOrURL);
			break;
		case ButtonActions.OpenURL:
			Application.OpenURL (SceneNameOrURL);
			break;
		// SceneNameOrURL is used as the name of the method invoked on ClassReference.
		case ButtonActions.CallFuntion:
			this.ClassReference.SendMessage (SceneNameOrURL);
			break;
		case ButtonActions.PauseGame:
			// With doAdditionalWork, the message is sent before timeScale changes.
			if (doAdditionalWork == true)
				this.ClassReference.SendMessage (SceneNameOrURL);
			if (alterTimeScale)
				Time.timeScale=0.0f;
			break;
		case ButtonActions.ResumeGame:
			if (doAdditionalWork == true)
				this.ClassReference.SendMessage (SceneNameOrURL);
			if (alterTimeScale)
				Time.timeScale=1.0f;
			break;
		case ButtonActions.None:
			break;
		}


	}
	
	void Start () {
		//set the initial position and scale to 0;
		transform.position = new Vector3 (0, 0, 0);
		// With zero transform scale, the GUITexture's on-screen size depends only on pixelInset.
		transform.localScale = new Vector3 (0, 0, 0);
		normalTexture = this.guiTexture.texture;
		normalVector = transform.localScale;
		hoverVector = new Vector3 (normalVector.x * (1 + HoverScaleFactor), normalVector.y * (1 + HoverScaleFactor), normalVector.z);

		mGUITexture ().pixelInset = new Rect (GetValue (scale.x), GetValue (scale.y), GetValue (scale.width), GetValue (scale.height));
		
		
	}

	void Update(){

		// The comparisons are exact, so a timeScale other than 0 or 1 leaves visibility as it is.
		// The pause button is hidden while the game is paused, and the resume button is shown.
		if(action==ButtonActions.PauseGame){
			if(Time.timeScale==0 && this.guiTexture.enabled==true)
				this.guiTexture.enabled=false;
			else if(Time.timeScale==1 && this.guiTexture.enabled==false)
				this.guiTexture.enabled=true;
		}else if(action==ButtonActions.ResumeGame){
			if(Time.timeScale==0 && this.guiTexture.enabled==false)
				this.guiTexture.enabled=true;
			else if(Time.timeScale==1 && this.guiTexture.enabled==true)
				this.guiTexture.enabled=false;
		}

		// The inset is centred on the anchor. On a 640-pixel-tall screen, width 100 with scaling
		// 0.1 gives a width of 110 and an x offset of -5.5.
		mGUITexture ().pixelInset = new Rect (-(GetValue(scale.width)*scaling)/2, -(GetValue(scale.height)*scaling)/2, GetValue (scale.width)+(GetValue (scale.width)*scaling), GetValue (scale.height)+(GetValue(scale.height)*scaling));

		
		// Position is a viewport fraction. For example, scale.y of 100 on a 640-pixel-tall screen
		// gives 0.156; x also includes GetX's side offset.
		mTransform ().position = new Vector3 ((GetX(scale.x)/(GetMainGameViewSize ().x)), GetValue(scale.y)/(GetMainGameViewSize().y),zOrder);

	}

	/// <summary>
	/// On screens wider than the design ratio, half the extra width is added to centre the layout.
	/// At 1280x640 the ratio is 2 against 1.5, so diffx is 1.333, extraX is 320, and x=100
	/// becomes 260 px.
	/// </summary>
	float GetX(float value){
		float designResolution = designWidth / designHeight;
		float screenResolution = GetMainGameViewSize ().x/GetMainGameViewSize().y;
		float diffx = screenResolution / designResolution;
		float extraX = 0;
		if( diffx > 1)
			extraX = (diffx - 1) * GetMainGameViewSize ().x / diffx;

		// Values scale by height, not width, so proportions are kept and extra width only shifts
		// the layout sideways.
		return value * GetMainGameViewSize().y/designHeight + extraX/2;
	}

	float GetY(float value){
		float designResolution = designWidth / designHeight;
		float screenResolution = GetMainGameViewSize ().x/GetMainGameViewSize().y;
		float diffy = screenResolution / designResolution;
		Debug.Log ("diffy: " + diffy);
		float extraY = 0;
		extraY = (diffy - 1) * GetMainGameViewSize ().y;
		return value * GetMainGameViewSize().y/designHeight;
	}

	/// <summary>
	/// Converts design pixels to screen pixels by height alone; on a 1080-pixel-tall screen, 100
	/// becomes 168.75.
	/// </summary>
	float GetValue (float value){
		return value * GetMainGameViewSize ().y / designHeight;
	}

	public static Vector2 GetMainGameViewSize() {
		return new Vector2(Screen.width,Screen.height);
		
	}
	
	
	
	


}
