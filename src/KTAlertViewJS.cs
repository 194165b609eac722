using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable()]
public class KTAlertViewJS : MonoBehaviour
{
	[NonSerialized()]
	public static  KTAlertViewJS  sharedInstance;
	
	public  virtual  void  Awake (){
		// The first instance to wake keeps the shared slot; later ones leave it.
		if ((sharedInstance == null)) {
			sharedInstance = this;
		}
	}
	
	public  virtual  void  ShowAlertViewJS ( string  title ,  string  message ,  string  cancelButton ,  string[]  buttons ,  int  tag  ){
		if ((Application.platform == RuntimePlatform.IPhonePlayer)) {
			// Each part goes to this object's components; unreceived messages are dropped
			// silently.
			base.gameObject.SendMessage("SetTitle", title, SendMessageOptions.DontRequireReceiver);
			base.gameObject.SendMessage("SetMessage", message, SendMessageOptions.DontRequireReceiver);
			base.gameObject.SendMessage("SetCancelButton", cancelButton, SendMessageOptions.DontRequireReceiver);
			base.gameObject.SendMessage("SetButtons", buttons, SendMessageOptions.DontRequireReceiver);
			base.gameObject.SendMessage("SetTag", tag, SendMessageOptions.DontRequireReceiver);
			// Sent after every setter, so the show request sees all fields.
			base.gameObject.SendMessage("ShowJSAlertView", SendMessageOptions.DontRequireReceiver);
		}
	}
	
	public  virtual  void  AlertViewTappedJS ( string  resultString  ){
		print((("result= " as string) + resultString));
	}
	
	public KTAlertViewJS () {}
}
