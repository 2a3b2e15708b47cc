/*
 * Main menu button handlers that start play, quit, or swap to the credits panel.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainMenu : MonoBehaviour
{
    public GameObject mainMenu;
    public GameObject creditMenu;

    public void PlayGame()
    {
        // Loads the scene one build index after the active one; for example, index 0 loads index
        // 1.
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
    }

    public void QuitGame()
    {
        Application.Quit();
    }

    public void Credits()
    {
        mainMenu.SetActive(false);
        creditMenu.SetActive(true);
    }
}
