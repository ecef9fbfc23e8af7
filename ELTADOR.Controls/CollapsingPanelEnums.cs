namespace ELTADOR.Controls
{
    /// <summary>
    /// Whether a CollapsingPanel is still or in the middle of an animation.
    /// </summary>
    public enum CollapsingPanelDrawState
    {
        Normal,
        Expanding,
        Collapsing
    }

    /// <summary>
    /// Whether a CollapsingPanel shows its contents or only its header.
    /// </summary>
    public enum CollapsingPanelState
    {
        Expanded,
        Collapsed
    }

    /// <summary>
    /// Whether a click on the header can close the panel as well as open it.
    /// </summary>
    public enum CollapsingPanelType
    {
        ExpandAndCollapse,
        ExpandOnly
    }
}
