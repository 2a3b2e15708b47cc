using UnityEngine;

public class CreditsBack : MonoBehaviour
{
    public GameObject mainMenu;
    public GameObject creditMenu;

    // Update is called once per frame
    void Update()
    {
        // Space returns from the credits to the main menu.
        if (Input.GetKeyDown("space"))
        {
            // come back to the start menu
            mainMenu.SetActive(true);
            creditMenu.SetActive(false);
        }
    }
}
