/*
 * Builds the touchdown score screen each time it is enabled: it reads the score from the game
 * controller and shows it, picks a sprite for milestone scores, bursts particles for half a
 * second, and tints the particles with the current player's team colors. At a milestone score it
 * also raises the stored badge level for the current player and reports the new level to the game
 * controller.
 */
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;

public class UIScore : MonoBehaviour {

    public Text scoreText;
    public Image touchdownGraphic;
    public Sprite touchdownSprite;
    public Sprite mvpSprite;
    public Sprite championSprite;
    public Sprite superstarSprite;
    public Sprite legendSprite;
    public Sprite hallOfFameSprite;
    public ParticleSystem[] particles;
    public Color teamColorMain;
    public Color teamColorSupport;

    private int score;
    /// <summary>
    /// Rate applied to every particle system during the burst; DisableParticleEmission sets zero to
    /// stop emission.
    /// </summary>
    private float particleEmissionRate = 50;
    private float particleEmissionTime = 0.5f;

	/// <summary>
	/// Milestones match only by exact equality, so only a score equal to one of these values
	/// changes the sprite or the badge.
	/// </summary>
	private const int MVP_SCORE = 10;
	private const int SUPERSTAR_SCORE = 15;
	private const int CHAMPION_SCORE = 20;
	private const int LEGEND_SCORE = 30;
	private const int HALLOFFAME_SCORE = 50;

    void OnEnable () {
		GetScore();
        SetScoreText();
        SetTouchdownGraphic();
        EnableParticleEmission();
        // Emission is switched off after particleEmissionTime (0.5 s), so each appearance gives
        // one short burst.
        Invoke("DisableParticleEmission", particleEmissionTime);
        UpdateTeamColor();
    }

    void GetScore () {
        score = GameController.GetInstance().GetScore();
    }

    void SetScoreText () {
        scoreText.text = score.ToString();
    }

    void SetTouchdownGraphic () {
        // Set a new sprite graphic if the score reached a limit
        if (score == MVP_SCORE) {
            touchdownGraphic.sprite = mvpSprite;
            // Badge levels only rise: the value under the current player's name plus "Badge" is
            // written only while it is below this level. For example, a stored 3 reached again at
            // score 10 stays 3 and nothing is reported.
            if (ObscuredPrefs.GetInt(ObscuredPrefs.GetString("CurrentPlayer") + "Badge") < 1) {
                ObscuredPrefs.SetInt(ObscuredPrefs.GetString("CurrentPlayer") + "Badge", 1);
                GameController.GetInstance().SetBadgeAchievedThisRun(1);
            }
        }
        else if (score == SUPERSTAR_SCORE) {
            touchdownGraphic.sprite = superstarSprite;
            if (ObscuredPrefs.GetInt(ObscuredPrefs.GetString("CurrentPlayer") + "Badge") < 2) {
                ObscuredPrefs.SetInt(ObscuredPrefs.GetString("CurrentPlayer") + "Badge", 2);
                GameController.GetInstance().SetBadgeAchievedThisRun(2);
            }
        }
        else if (score == CHAMPION_SCORE) {
            touchdownGraphic.sprite = championSprite;
            if (ObscuredPrefs.GetInt(ObscuredPrefs.GetString("CurrentPlayer") + "Badge") < 3) {
                ObscuredPrefs.SetInt(ObscuredPrefs.GetString("CurrentPlayer") + "Badge", 3);
                GameController.GetInstance().SetBadgeAchievedThisRun(3);
            }
        }
        else if (score == LEGEND_SCORE) {
            touchdownGraphic.sprite = legendSprite;
            if (ObscuredPrefs.GetInt(ObscuredPrefs.GetString("CurrentPlayer") + "Badge") < 4) {
                ObscuredPrefs.SetInt(ObscuredPrefs.GetString("CurrentPlayer") + "Badge", 4);
                GameController.GetInstance().SetBadgeAchievedThisRun(4);
            }
        }
        else if (score == HALLOFFAME_SCORE) {
            touchdownGraphic.sprite = hallOfFameSprite;
            if (ObscuredPrefs.GetInt(ObscuredPrefs.GetString("CurrentPlayer") + "Badge") < 5) {
                ObscuredPrefs.SetInt(ObscuredPrefs.GetString("CurrentPlayer") + "Badge", 5);
                GameController.GetInstance().SetBadgeAchievedThisRun(5);
            }
        }
        else {
            // Any other score, such as 12, shows the plain touchdown sprite and leaves the badge
            // untouched.
            touchdownGraphic.sprite = touchdownSprite;
        }
    }

    void EnableParticleEmission () {
        for (int i = 0; i < particles.Length; i++) {
            particles[i].emissionRate = particleEmissionRate;
        }
    }

    void DisableParticleEmission () {
        for (int i = 0; i < particles.Length; i++) {
            particles[i].emissionRate = 0;
        }
    }

    void UpdateTeamColor () {
        teamColorMain = UIPlayerSpritesData.GetInstance().GetTeamColorMain(ObscuredPrefs.GetString("CurrentPlayer"));
        teamColorSupport = UIPlayerSpritesData.GetInstance().GetTeamColorSupport(ObscuredPrefs.GetString("CurrentPlayer"));

        // Only indices 0, 1, 4 and 5 are recolored, so the array needs at least six entries; any
        // other systems keep their own colors.
        particles[0].startColor = teamColorMain;
        particles[1].startColor = teamColorMain;
        particles[4].startColor = teamColorSupport;
        particles[5].startColor = teamColorSupport;
    }
    
}
