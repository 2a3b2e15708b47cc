/*
 * Menu button handlers like MainMenu, except that play goes back one scene in build order.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainMenuFinish : MonoBehaviour
{
    public GameObject mainMenu;
    public GameObject creditMenu;

    public void PlayGame()
    {
        // If the active scene has build index 3, this loads index 2.
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex - 1);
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
