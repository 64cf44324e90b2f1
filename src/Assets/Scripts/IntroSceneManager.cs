/*
 * Button handler that moves from the intro to the ChooseACharacter scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class IntroSceneManager : MonoBehaviour
{
    public void nextBtn()
    {
        SceneManager.LoadScene("ChooseACharacter");
    }
}
