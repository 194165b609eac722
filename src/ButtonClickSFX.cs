/*
 * Plays the shared click sound whenever the attached Button is clicked; an AudioManager instance
 * must already exist.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Button))]
public class ButtonClickSFX : MonoBehaviour
{

    private Button btn;

    void Awake()
    {
        btn = GetComponent<Button>();

        btn.onClick.AddListener(() => ClickSound());
    }

    void ClickSound()
    {
        AudioManager.GetInstance().PlayButtonClick();
    }
}
