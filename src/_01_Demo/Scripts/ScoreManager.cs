/*
 * Links the round to an online leaderboard of "Leaderboard" objects that hold name and score
 * fields. At start it fetches the top ten scores and writes them into the scroll view's text.
 * SubmitLeaderboard saves the typed name with the GameManager's current score. Both calls are
 * asynchronous and report failure only through the error log.
 */
using ValriLio.Utility;
using NCMB;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace _01_Demo.Scripts
{
  public class ScoreManager : MonoBehaviour
  {
    public TMP_InputField usernameInputField;
    public ScrollRect LeaderboardScrollView;

    private GameManager _gameManager;

    // Start is called once before the first execution of Update after the MonoBehaviour is created
    void Start()
    {
      // Found once here; SubmitLeaderboard depends on this reference.
      _gameManager = FindObjectOfType<GameManager>();
      GetLeaderboard();
    }

    private void UploadScore(string username, int score)
    {
      NCMBObject obj = new NCMBObject("Leaderboard");
      obj["name"] = username;
      obj["score"] = score;

      obj.SaveAsync((error) =>
      {
        if (error != null)
        {
          // エラー時の処理
          DebugLogger.LogError("データストアへの登録に失敗しました。", this);
        }
      });
    }

    private void GetLeaderboard()
    {
      var query = new NCMBQuery<NCMBObject>("Leaderboard");
      // Sorting in descending order before the limit makes the ten returned entries the highest
      // scores.
      query.OrderByDescending("score");
      query.Limit = 10;

      query.FindAsync((objList, error) =>
      {
        if (error != null)
        {
          /* 取得に失敗した場合の処理 */
          DebugLogger.LogError("データストアからの取得に失敗しました。", this);
          return;
        }

        for (int i = 0; i < objList.Count; i++)
        {
          var rank = i + 1;
          var content = LeaderboardScrollView.content.GetComponent<TextMeshProUGUI>();
          // Lines are appended in rank order. For example, the second entry becomes "2: ABC
          // 300pts".
          content.text += $"{rank}: {objList[i]["name"]} {objList[i]["score"]}pts\n";
        }
      });
    }

    public void SubmitLeaderboard()
    {
      // Sends the score as it stands at the moment of the call.
      UploadScore(usernameInputField.text, _gameManager.score);
    }
  }
}
