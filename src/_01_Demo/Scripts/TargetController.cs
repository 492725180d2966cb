/*
 * Makes a clickable UI target. Each click moves it to a random anchored position and adds 100 to
 * the GameManager's score. It destroys itself once the round has ended.
 */
using UnityEngine;

namespace _01_Demo.Scripts
{
  public class TargetController : MonoBehaviour
  {
    private const int _SCREEN_WIDTH_LIMIT = 1800;
    private const int _SCREEN_HEIGHT_LIMIT = 1000;

    private GameManager _gameManager;
    private RectTransform _rectTransform;

    private void Awake()
    {
      _gameManager = FindObjectOfType<GameManager>();
      _rectTransform = GetComponent<RectTransform>();
    }

    private void Update()
    {
      // Polls the static mode every frame to learn when the round has ended.
      if (GameManager.CurrentGameMode == GameManager.GameMode.End)
      {
        Destroy(gameObject);
      }
    }

    public void OnMouseDown()
    {
      // The int overload of Random.Range excludes the maximum, so x falls in -1800..1799 and y in
      // -1000..999, relative to the anchor.
      var x = Random.Range(-_SCREEN_WIDTH_LIMIT, _SCREEN_WIDTH_LIMIT);
      var y = Random.Range(-_SCREEN_HEIGHT_LIMIT, _SCREEN_HEIGHT_LIMIT);
      _rectTransform.anchoredPosition = new Vector2(x, y);

      _gameManager.score += 100;
    }
  }
}
