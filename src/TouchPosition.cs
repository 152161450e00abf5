using UnityEngine;

/// <summary>
/// 9 position status.
/// 3 * 3
/// </summary>
public enum TouchPosition
{
    Top, Middle, Bottom,
    TopLeft, TopRight,
    MiddleLeft, MiddleRight,
    BottomLeft, BottomRight
}
