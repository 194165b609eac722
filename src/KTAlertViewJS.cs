/*
 * On iPhone, passes an alert's title, message, buttons and tag as messages to components on its
 * own GameObject, then asks them to show it. The first instance to wake becomes the shared one,
 * and it prints the result string it gets back.
 */
using System;
using UnityEngine;

[Serializable()]
public class KTAlertViewJS : MonoBehaviour
{
	[NonSerialized()]
	public static  KTAlertViewJS  sharedInstance;
	
	public  virtual  void  Awake (){
		// Later instances leave the shared reference pointing at the first.
		if (sharedInstance == null) {
			sharedInstance = this;
		}
	}
	
	public  virtual  void  ShowAlertViewJS ( string  title ,  string  message ,  string  cancelButton ,  string[]  buttons ,  int  tag  ){
		// On any other platform this call does nothing.
		if (Application.platform == RuntimePlatform.IPhonePlayer) {
			gameObject.SendMessage("SetTitle", title, SendMessageOptions.DontRequireReceiver);
			gameObject.SendMessage("SetMessage", message, SendMessageOptions.DontRequireReceiver);
			gameObject.SendMessage("SetCancelButton", cancelButton, SendMessageOptions.DontRequireReceiver);
			gameObject.SendMessage("SetButtons", buttons, SendMessageOptions.DontRequireReceiver);
			gameObject.SendMessage("SetTag", tag, SendMessageOptions.DontRequireReceiver);
			// This comes last so the receiver has every parameter before it shows the alert. A
			// missing handler is skipped without an error.
			gameObject.SendMessage("ShowJSAlertView", SendMessageOptions.DontRequireReceiver);
		}
	}
	
	public  virtual  void  AlertViewTappedJS ( string  resultString  ){
		// Only logs the result; nothing else reacts to the tap here.
		print("result= " + resultString);
	}
}
