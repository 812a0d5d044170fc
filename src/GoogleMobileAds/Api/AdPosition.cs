namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Defines the positioning of a ad when it is displayed on the screen.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// Members are numbered 0 to 5 in this order, so reordering changes their values.
        /// </summary>
        Top,
        Bottom,
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight
    }
}
