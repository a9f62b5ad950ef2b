namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Banner position.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// Place a banner atop the screen.
        /// </summary>
        Top = 0,

        /// <summary>
        /// Place a banner at the bottom of the screen.
        /// </summary>
        Bottom = 1,

        /// <summary>
        /// Place a banner at the upper left corner of the screen.
        /// </summary>
        TopLeft = 2,

        /// <summary>
        /// Place a banner at the upper right corner of the screen.
        /// </summary>
        TopRight = 3,

        /// <summary>
        /// Place a banner at the lower left corner of the screen.
        /// </summary>
        BottomLeft = 4,

        /// <summary>
        /// Place a banner at the lower right corner of the screen.
        /// </summary>
        BottomRight = 5,

        /// <summary>
        /// Place a banner at the screen's center.
        /// </summary>
        Center = 6
    }
}
