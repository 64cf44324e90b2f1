/*
 * Each frame mirrors both fighters' health and the player's special timer into image fill amounts;
 * the static Player and Ai must be set first.
 */
using UnityEngine;
using UnityEngine.UI;

public class HealthManager : MonoBehaviour
{
    public static CharacterMovement Player;
    public static CharacterMovement Ai;

    public Image playerHealth;
    public Image aiHealth;
    public Image playerSpecial;

    void Update()
    {
        playerHealth.fillAmount = Player.healthpercent();
        aiHealth.fillAmount = Ai.healthpercent();
        playerSpecial.fillAmount = Player.specialtimer();
    }
}
