/*
 * Shows the game controller's score in this object's Text, polling every frame but rewriting the
 * text only when the score differs from the last value shown.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIUpdateTouchdowns : MonoBehaviour {

    private Text text;
    private GameController gc;

    private int thisTDs;
    private int gcTDs;

    void Awake () {
        text = GetComponent<Text>();
    }

    void Start () {
        gc = GameController.GetInstance();
    }

    void Update () {
        gcTDs = gc.GetScore();
        if (thisTDs != gcTDs) {
            text.text = gcTDs.ToString();
            thisTDs = gcTDs;
        }
    }
    
}
