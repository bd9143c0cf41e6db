/// <summary>
/// Colour indexes into StringConst.colorText; they follow ItemQuality (green 2, red 6).
/// </summary>
public enum QColor
{
    Green = 2,
    Red = 6,
}
