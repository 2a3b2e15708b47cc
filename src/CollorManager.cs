/*
 * Reacts to 2D collisions by the other object's tag: each coloured ball hides itself and its
 * matching grid, and only the red ball also switches on the full-colour grid and the objects
 * group.
 */
using UnityEngine;

public class CollorManager : MonoBehaviour
{
    public GameObject redBall;
    public GameObject blueBall;
    public GameObject greenBall;
    public GameObject redGrid;
    public GameObject blueGrid;
    public GameObject greenGrid;
    public GameObject fullCollorGrid;
    public GameObject objects;

    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "RedBall")
        {
            fullCollorGrid.SetActive(true);
            objects.SetActive(true);
            redGrid.SetActive(false);
            redBall.SetActive(false);
        }
        // The three tag checks are separate ifs, so each one is tested on every collision.
        if (collision.gameObject.tag == "BlueBall")
        {
            blueGrid.SetActive(false);
            blueBall.SetActive(false);
        }
        if (collision.gameObject.tag == "GreenBall")
        {
            greenGrid.SetActive(false);
            greenBall.SetActive(false);
        }
    }

}
