using UnityEngine;
using UnityEngine.SceneManagement;

public class FinishGame : MonoBehaviour
{
    //The levaeldesign goal is changing the player scene
    public void FinishFunction()
    {
        // Loads the next scene in build order, so levels must be listed consecutively.
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
    }

}
