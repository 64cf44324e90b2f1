/*
 * Returns to FirstScene when the about screen's Back button is tapped.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class AboutUsManager : MonoBehaviour
{
    public void backBtn()
    {
        SceneManager.LoadScene("FirstScene");
    }
}
