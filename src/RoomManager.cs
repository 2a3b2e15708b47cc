/*
 * Turns the assigned virtual camera object on while the Player-tagged object touches or enters
 * this object, and turns it off when that object leaves.
 */
using UnityEngine;

public class RoomManager : MonoBehaviour
{
    public GameObject virtualCam; //GameObject ->Tipo de dado | virtualCam-> variavel

    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.CompareTag("Player"))
        {
            virtualCam.SetActive(true);
        }
    }
    private void OnCollisionExit2D(Collision2D collision)
    {
        if (collision.gameObject.CompareTag("Player"))
        {
            virtualCam.SetActive(false);
        }
    }
    /// <summary>
    /// The trigger callbacks mirror the collision ones, so the camera switches whether or not this
    /// collider is set as a trigger.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("Player"))
        {
            virtualCam.SetActive(true);
        }
    }
    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("Player"))
        {
            virtualCam.SetActive(false);
        }
    }
}
