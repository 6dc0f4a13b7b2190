/*
 * Holds run state and score. The scene opens frozen at timeScale 0, the start button unfreezes it
 * and shows the score, each point adds one to the label, and EndGame freezes time, shows the end
 * panel and saves a new best in PlayerPrefs. Restart reloads scene 0, rebuilding this state.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using TMPro;

public class GameManager : MonoBehaviour
{
    public static GameManager instance;

    public GameObject panelEndGame;
    public TextMeshProUGUI scoreText;
    public TextMeshProUGUI endScoreText;
    public TextMeshProUGUI highScoreText;
    public TextMeshProUGUI tutorialText;

    private bool isEndGame;
    private bool isStart;
    private int score;

    private void Awake()
    {
        instance = this;
        scoreText.enabled = false;
    }

    private void Start()
    {
        score = 0;
        Time.timeScale = 0;
        isEndGame = false;
        isStart = false;

        panelEndGame.SetActive(false);
    }

    private void Update()
    {
        // After starting, Space forces time back to 1 unless the game has ended, so the EndGame
        // freeze holds.
        if (!isEndGame && Input.GetKeyDown(KeyCode.Space) && isStart)
        {
            Time.timeScale = 1f;
        }
    }

    public void AddScoreText()
    {
        score++;
        scoreText.text = score.ToString();
    }

    public void OnStartButton()
    {
        isStart = true;
        scoreText.enabled = true;
        tutorialText.enabled = false;
        GameObject.FindGameObjectWithTag("StartButton").SetActive(false);
        Time.timeScale = 1;
    }

    public void OnRestartButton()
    {
        SceneManager.LoadScene(0);
    }

    public void OnExitButton()
    {
        Application.Quit();
    }

    public void EndGame()
    {
        isEndGame = true;
        Time.timeScale = 0;
        panelEndGame.SetActive(true);

        endScoreText.text = "Score " + score.ToString();
        // Check HighScore
        if (score > PlayerPrefs.GetInt("highscore"))
        {
            PlayerPrefs.SetInt("highscore", score);
        }
        highScoreText.text = "High score " + PlayerPrefs.GetInt("highscore").ToString();
    }
}
