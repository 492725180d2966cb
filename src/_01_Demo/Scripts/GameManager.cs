/*
 * Runs a timed round. While the mode is Ingame, each frame lowers the remaining time and shows it
 * along with the score. At zero the mode switches to End and time freezes, and the end UI shows
 * from the next frame. The mode is static so other scripts can read it without a reference.
 */
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace _01_Demo.Scripts
{
  public class GameManager : MonoBehaviour
  {
    public enum GameMode
    {
      Ingame,
      End
    }

    /// <summary>
    /// Static, so it keeps its value through a scene reload; Start sets it back to Ingame.
    /// </summary>
    public static GameMode CurrentGameMode;

    public GameObject ingameUI;
    public GameObject endUI;

    public TextMeshProUGUI remainingText;
    public TextMeshProUGUI scoreText;

    public float remaining = 60;
    public int score;

    // Start is called once before the first execution of Update after the MonoBehaviour is created
    void Start()
    {
      CurrentGameMode = GameMode.Ingame;
      // Time.timeScale persists across scene loads, so the 0 set at the end of a round would carry
      // through Retry without this reset.
      Time.timeScale = 1;
    }

    // Update is called once per frame
    void Update()
    {
      if (CurrentGameMode == GameMode.End)
      {
        ingameUI.SetActive(false);
        endUI.SetActive(true);
        return;
      }

      ingameUI.SetActive(true);
      endUI.SetActive(false);

      remaining -= Time.deltaTime;

      // On the final frame the value can drop below zero. For example, 0.01 minus a 0.016 frame
      // gives -0.006, and that value is still written to the text below.
      if (remaining <= 0)
      {
        CurrentGameMode = GameMode.End;
        Time.timeScale = 0;
      }

      remainingText.text = $"Remaining: {remaining:F2}";
      scoreText.text = $"Score: {score:F0}";
    }

    public void Retry()
    {
      SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

    public void QuitGame()
    {
      Application.Quit();
    }
  }
}
