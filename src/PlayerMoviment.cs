/*
 * Drives a 2D player body from input. Update sets horizontal velocity, climbing velocity on a vine
 * and a jump request, and FixedUpdate applies the jump, changes gravity scale for falling and
 * checks for ground. Update and FixedUpdate share jumpRequest, isGrounded and isVined; the
 * collision callbacks set and clear isVined and can clear isGrounded. Escape shows the pause
 * object, and Resume hides it.
 */
using UnityEngine;

public class PlayerMoviment : MonoBehaviour
{
    private Rigidbody2D rb;
    public float velocidade = 10f;
    public float jumpForce = 200f;
    public bool jumpRequest;
    public bool isGrounded;
    public bool isVined;
    public ContactFilter2D floorMask;
    public Collider2D collider;

    //esc stuff
    public GameObject escManager;
    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void Update()
    {
        //moviment hor
        if (Input.GetAxisRaw("Horizontal") > 0)
        {
            rb.velocity = new Vector2(velocidade, rb.velocity.y);
        }
        else if (Input.GetAxisRaw("Horizontal") < 0)
        {
            rb.velocity = new Vector2(-velocidade, rb.velocity.y);
        }
        else
        {
            rb.velocity = new Vector2(0, rb.velocity.y);
        }
        if (Input.GetKeyDown(KeyCode.Space) && isGrounded)
        {
            // The jump is only queued here, and FixedUpdate adds the force; the request stays set
            // until the next physics step.
            jumpRequest = true;
        }
        //vine
        if (isVined)
        {
            if (Input.GetAxisRaw("Vertical") > 0)
            {
                // On a vine this replaces the horizontal velocity set above, so vertical input
                // moves the player straight up or down with x zeroed.
                rb.velocity = new Vector2(0, velocidade);
            }
            else if (Input.GetAxisRaw("Vertical") < 0)
            {
                rb.velocity = new Vector2(0, -velocidade);
            }
            else
            {
                rb.velocity = new Vector2(rb.velocity.x, 0);
            }
        }

        //esc system
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            EscManager();
        }
    }
    //physic
    private void FixedUpdate()
    {
        //moviment
        if (jumpRequest)
        {
            rb.AddForce(Vector2.up * jumpForce);
            jumpRequest = false;
        }
        //gravity for better jump
        if (!isGrounded && !isVined)
        {
            if (rb.velocity.y <= 0f)
            {
                // While falling in the air, gravity scale grows by the step time each step, for
                // example from 1 to about 1.5 after 25 steps of 0.02 s, and it is capped at 15
                // below.
                rb.gravityScale += Time.deltaTime;
            }
            else
            {
                rb.gravityScale = 0.5f;
            }
        }
        else
        {
            rb.gravityScale = 1;
        }
        //max gravity scale
        if (rb.gravityScale > 15)
        {
            rb.gravityScale = 15;
        }
        //detect Ground
        Vector3 size = collider.bounds.size / 10;
        RaycastHit2D[] results = new RaycastHit2D[1];
        isGrounded = 0 < collider.Cast(Vector2.down, floorMask, results, size.x);
    }

    //detect Vine
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.layer == LayerMask.NameToLayer("Vine"))
        {
            isVined = true;
        }
    }

    //fix bug
    private void OnCollisionExit2D(Collision2D collision)
    {
        // Leaving a Ground-layer collider clears isGrounded at once, before the next cast in
        // FixedUpdate.
        if (collision.gameObject.layer == LayerMask.NameToLayer("Ground") && isGrounded)
        {
            isGrounded = false;
        }
        if (collision.gameObject.layer == LayerMask.NameToLayer("Vine"))
        {
            isVined = false;
        }
    }

    //esc
    public void EscManager()
    {
        escManager.SetActive(true);
    }
    public void Resume()
    {
        escManager.SetActive(false);
    }
    public void QuitGame()
    {
        Application.Quit();
    }
}
