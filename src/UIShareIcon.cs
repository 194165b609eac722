/*
 * Sets the share button image to the Android icon when the object starts.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIShareIcon : MonoBehaviour {

    public Sprite iconAndroid;
    public Sprite iconIOS;
    public Image iconImage;

    void Start () {
        iconImage.sprite = iconAndroid;
    }

}
