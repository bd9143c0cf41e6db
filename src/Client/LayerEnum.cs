/// <summary>
/// The UI layers under the UI root, by index: 0 is the background layer, 1 the default panel
/// layer and 2 the top layer (guide, loading and the toast messages).
/// </summary>
public enum LayerEnum
{
    PanelLayer = 1,
    TopPanel = 2,
}
