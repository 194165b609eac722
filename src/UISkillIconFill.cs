/*
 * Updates a skill icon every frame from the slow-motion controller. When the skill is usable, the
 * icon is full and white and the parent's event trigger is enabled. Otherwise it shows the
 * controller's fill amount in grey and the trigger is disabled.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class UISkillIconFill : MonoBehaviour {

    private EventTrigger skillButton;
    private Image img;
    private SlowMoController smc;
    private Color colorDisabled;
    private Color colorEnabled;

    void Start () {
        // Requires an EventTrigger on the parent object, since UpdateFillAmount toggles it every
        // frame.
        skillButton = transform.parent.GetComponent<EventTrigger>();
        img = GetComponent<Image>();
        smc = SlowMoController.GetInstance();

        colorDisabled = Color.grey;
        colorEnabled = Color.white;
    }

    void Update () {
        UpdateFillAmount();
    }

    void UpdateFillAmount () {
        if (smc.CanUseSkill()) {
            img.fillAmount = 1f;
            img.color = colorEnabled;
            skillButton.enabled = true;
        }
        else {
            img.fillAmount = smc.GetFillBarAmount();
            img.color = colorDisabled;
            skillButton.enabled = false;
        }
    }

}
