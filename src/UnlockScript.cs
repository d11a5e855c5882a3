/*
 * Runs the panel that unlocks all locked boxes through Android in-app billing. Start hides the
 * panel at zero scale and wires click sounds, then on timers sets up billing and grows the panel
 * in while dimming the fader. BuyClicked starts a purchase and records what is being bought.
 * FixedUpdate polls the billing listener until the purchase succeeds, then sets Game's box flags,
 * saves and closes. CloseClicked is blocked while a purchase is pending, and it returns to the
 * main menu once the panel has shrunk.
 */
using UnityEngine;
	
public class UnlockScript : MonoBehaviour {
	
	public TextMesh[] texts;
	private GameUIController gameUIController;
	public UIButton[] buttons;
	
	private AudioSource buttonClickAudio;
	
	public GameObject processingIcon;
	
	/// <summary>
	/// 0 means no purchase is pending, and 123 means all boxes.
	/// </summary>
	private int boxNumberCurrentlyOnPurchase = 0;
	
	// Use this for initialization
	private void Start(){
		
		Invoke("SetInAppSettings", 0.5f);
		
		processingIcon.active = false;
		gameObject.transform.localScale = new Vector3(0,0,0);
		
		buttonClickAudio = GameObject.Find("AudioBubble").GetComponent<AudioSource>();
		gameUIController = GameObject.Find("GUI Camera").GetComponent<GameUIController>();
		
		for(int i = 0; i < texts.Length; i++){
			texts[i].renderer.material.color = Color.black;
		}

		for(int i = 0; i < buttons.Length; i++){
			buttons[i].soundOnClick = buttonClickAudio;
		}
		
		Invoke("BringItFront", 1f);
	}
	
	private void SetInAppSettings(){
		IABAndroid.init(Variables.publicKey);
		IABAndroid.startCheckBillingAvailableRequest();
	}
	
	private void BringItFront(){
		FadeSprite.Do(gameUIController.fader, EZAnimation.ANIM_MODE.To, new Color(1f, 1f, 1f, 0.6f), EZAnimation.linear, 0.4f, 0.2f, null, null);
		iTween.ScaleTo(gameObject, new Vector3(1f,1f,1f), 2f);
	}
	
	private void CloseClicked(){
		if(boxNumberCurrentlyOnPurchase != 0){
			return;
		}
		FadeSprite.Do(gameUIController.fader, EZAnimation.ANIM_MODE.To, new Color(1f, 1f, 1f, 1f), EZAnimation.linear, 0.6f, 0.2f, null, null);
		iTween.ScaleTo(gameObject, new Vector3(0f,0f,0f), 1f);
		Invoke("LoadMainMenu", 1.5f);
	}
	
	private void LoadMainMenu(){
		BoxColliderScript.moveToNextBox = true;
		if(Game.currentBoxIndex == 2){
			BoxColliderScript.moveToNextBox = false;
		}
		gameUIController.ShowMainMenuScreen();
	}
	
	private void FixedUpdate () {
		if(boxNumberCurrentlyOnPurchase == 0){
			return;
		}
		if(IABAndroidEventListener.isPurchased){
			if(boxNumberCurrentlyOnPurchase == 2){
				Game.isSecondBoxAvailable = 1;
			}
			if(boxNumberCurrentlyOnPurchase == 3){
				Game.isThirdBoxAvailable = 1;
			}
			if(boxNumberCurrentlyOnPurchase == 4){
				Game.isfourthBoxAvailable = 1;
			}
			if(boxNumberCurrentlyOnPurchase == 123){
				Game.isSecondBoxAvailable = 1;
				Game.isThirdBoxAvailable = 1;
				Game.isfourthBoxAvailable = 1;
			}
			processingIcon.active = false;
			Game.SaveGameSettings();
			// This is cleared before CloseClicked, which would otherwise return early and leave
			// the panel open.
			boxNumberCurrentlyOnPurchase = 0;
			FadeSprite.Do(gameUIController.fader, EZAnimation.ANIM_MODE.To, new Color(1f, 1f, 1f, 0f), EZAnimation.linear, 0.4f, 0.2f, null, null);
			CloseClicked(); 
		}
	}
	
	private void BuyClicked(){
		// Ignores repeat taps while the listener reports a purchase in progress.
		if(IABAndroidEventListener.purchaseUnderProcess){
			return;
		}
		boxNumberCurrentlyOnPurchase = 123;
		IABAndroidEventListener.purchaseUnderProcess = true;		
		IABAndroid.purchaseProduct(Variables.unlockAllInAppIdentifier);
	}
}
