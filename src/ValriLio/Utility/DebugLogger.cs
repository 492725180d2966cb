/*
 * Wraps Unity's logging so that plain logs and warnings only run in the editor or in development
 * builds, while errors are always logged.
 */
using System.Diagnostics;
using UnityEngine;
using Debug = UnityEngine.Debug;

namespace ValriLio.Utility
{
  public static class DebugLogger
  {
    // 開発中やEditor上での実行時に動作するデバッグ用のメソッドでリリースビルド時には呼び出されない
    [Conditional("UNITY_EDITOR")]
    [Conditional("DEVELOPMENT_BUILD")]
    public static void Log(object message, Object context)
    {
      Debug.Log(message, context);
    }

    /// <summary>
    /// With two Conditional attributes, the call is kept if either symbol is defined. When neither
    /// is defined, the call and the evaluation of its arguments are dropped at the call site.
    /// </summary>
    [Conditional("UNITY_EDITOR")]
    [Conditional("DEVELOPMENT_BUILD")]
    public static void LogWarning(object message, Object context)
    {
      Debug.LogWarning(message, context);
    }

    // オブジェクトの生成に失敗したときなどゲームが正常に進行できないエラーが発生したときに使用する
    public static void LogError(object message, Object context)
    {
      Debug.LogError(message, context);
    }
  }
}
