/*
 * Declares listener contracts for web-view page events and alert-button clicks, plus a three-value
 * video zone type.
 */
using UnityEngine;

public interface IWebViewListener {
    void onPageStarted (string s);
    void onPageFinished (string s);
}

public interface IAlertViewListener {
    void onAlertButtonClicked (string s);
    void onAlertNegativeButtonClicked (string s);
}

public enum ADCVideoZoneType  {
    None,
    Interstitial,
    V4VC
}
