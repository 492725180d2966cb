/*
 * Keeps scene, tag and layer names as constants so code can refer to them from one place. Each
 * layer index sits next to a bit mask for the same layer.
 */
using UnityEngine;

/// <summary>
/// シーン名の一律管理のためのクラス
/// </summary>
public static class SceneName
{
  public const string SampleScene = "SampleScene";
}

/// <summary>
/// タグ名の一括管理のためのクラス
/// </summary>
public static class TagName
{
  public const string Untagged = "Untagged";
  public const string Respawn = "Respawn";
  public const string Finish = "Finish";
  public const string EditorOnly = "EditorOnly";
  public const string MainCamera = "MainCamera";
  public const string Player = "Player";
  public const string GameController = "GameController";
}

/// <summary>
/// レイヤー名の一元管理のためのクラス
/// </summary>
public static class LayerName
{
  public const int Default = 0;
  public const int TransparentFX = 1;
  public const int IgnoreRaycast = 2;
  public const int Water = 4;
  public const int UI = 5;

  //MaskはInt型で扱われる
  //2進数にした後の値なのでint
  //2のべき乗の数になる。
  public const int DefaultMask = 1 << 0;
  /// <summary>
  /// Each mask is 1 shifted left by the layer index. For example, Water is index 4, so 1 &lt;&lt; 4
  /// = 16. Masks can be combined with a bitwise OR.
  /// </summary>
  public const int TransparentFXMask = 1 << 1;
  public const int IgnoreRaycastMask = 1 << 2;
  public const int WaterMask = 1 << 4;
  public const int UIMask = 1 << 5;
}
