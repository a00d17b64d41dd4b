/*
 * Drives a 2D player that bounces automatically on touching Ground, steers only while airborne,
 * and dies on touching DeadZone. isGrounded is set on Ground contact and cleared straight away by
 * the auto-jump, so air control applies nearly every frame. Death shows the optional panel, zeroes
 * velocity and makes the body kinematic. HideDeathPanel reverses the panel and physics change but
 * not the position.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour
{
    private Rigidbody2D rb;
    private bool isGrounded;
    public float jumpForce = 10f;
    public float airControlSpeed = 5f;
    public GameObject deathPanel; // Ссылка на панель смерти

    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        
        // Отключаем панель смерти в начале игры
        if (deathPanel != null)
        {
            deathPanel.SetActive(false);
        }
    }

    void Update()
    {
        HandleAirControl();
    }

    void HandleAirControl()
    {
        if (!isGrounded)
        {
            float moveInput = Input.GetAxis("Horizontal");
            // Replaces horizontal velocity outright each frame while keeping the vertical speed
            // from the jump and gravity.
            rb.linearVelocity = new Vector2(moveInput * airControlSpeed, rb.linearVelocity.y);
        }
    }

    void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.CompareTag("Ground"))
        {
            isGrounded = true;
            PerformAutoJump();
        }
        if (collision.gameObject.CompareTag("DeadZone"))
        {
            Die();
        }
    }

    void OnCollisionExit2D(Collision2D collision)
    {
        if (collision.gameObject.CompareTag("Ground"))
        {
            isGrounded = false;
        }
    }

    void PerformAutoJump()
    {
        // Sets vertical speed directly instead of adding force, so every bounce starts at the same
        // upward speed whatever the fall speed was.
        rb.linearVelocity = new Vector2(rb.linearVelocity.x, jumpForce);
        isGrounded = false;
    }

    void Die()
    {
        Debug.Log("Игрок умер!");
        
        // Показываем панель смерти
        if (deathPanel != null)
        {
            deathPanel.SetActive(true);
        }
        
        // Останавливаем движение
        rb.linearVelocity = Vector2.zero;
        
        // Отключаем физику
        rb.isKinematic = true;
    }
    
    // Метод для сброса состояния (можно вызвать при рестарте)
    public void HideDeathPanel()
    {
        if (deathPanel != null)
        {
            deathPanel.SetActive(false);
        }
        rb.isKinematic = false;
    }
}
