/*
 * Shows the greatest height the player has risen above its starting y, rounded to a whole number
 * and refreshed every frame.
 */
using UnityEngine;
using TMPro;

public class ScoreController : MonoBehaviour
{
    public TextMeshProUGUI scoreText;
    public Transform player;

    private float playerHeight;
    private int currentScore;

    void Start()
    {
        playerHeight = player.position.y;
        currentScore = 0;
    }

    void Update()
    {
        UpdateScore();
    }

    void UpdateScore()
    {
        float distanceTraveled = player.position.y - playerHeight;
        // Only a greater height raises the score: after 5.6 units it shows 6, and falling back to
        // 2 leaves it at 6.
        if (distanceTraveled > currentScore)
        {
            currentScore = Mathf.RoundToInt(distanceTraveled);
        }

        scoreText.text = " " + currentScore.ToString();
    }
}
