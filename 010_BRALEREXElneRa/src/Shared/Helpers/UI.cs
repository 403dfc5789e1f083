namespace BRALEREX.ElneRa.Shared.Helpers;

/// <summary>
/// Positions for labels laid over an SVG drawn with uniform stretch: the picture keeps its aspect
/// ratio and is centred in its box, so a point given as a share of the picture's width or height
/// is found from the box size and the picture's own size. A 279 x 360 picture in a 558 x 360 box
/// is drawn 279 wide from x = 139.5.
/// </summary>
public static class UI
{
    /// <summary>
    /// X of the point at the given share of the picture's width, counted from its left edge, moved
    /// right by offset.
    /// </summary>
    public static double GetUniformSvgXFromLeftPercent(double boxWidth, double boxHeight, double svgWidth, double svgHeight, double percent, double offset)
    {
        var (left, _, width, _) = UniformBounds(boxWidth, boxHeight, svgWidth, svgHeight);
        return left + width * percent + offset;
    }

    /// <summary>
    /// X of the point at the given share of the picture's width, counted from its right edge.
    /// </summary>
    public static double GetUniformSvgXFromRightPercent(double boxWidth, double boxHeight, double svgWidth, double svgHeight, double percent)
    {
        var (left, _, width, _) = UniformBounds(boxWidth, boxHeight, svgWidth, svgHeight);
        return left + width - width * percent;
    }

    /// <summary>
    /// Y of the point at the given share of the picture's height, counted from its top edge.
    /// </summary>
    public static double GetUniformSvgYFromTopPercent(double boxWidth, double boxHeight, double svgWidth, double svgHeight, double percent)
    {
        var (_, top, _, height) = UniformBounds(boxWidth, boxHeight, svgWidth, svgHeight);
        return top + height * percent;
    }

    /// <summary>
    /// Where the picture is drawn in its box. A box or picture with no size yet (before layout)
    /// gives an empty area at the box's origin.
    /// </summary>
    private static (double Left, double Top, double Width, double Height) UniformBounds(double boxWidth, double boxHeight, double svgWidth, double svgHeight)
    {
        if (!(boxWidth > 0) || !(boxHeight > 0) || !(svgWidth > 0) || !(svgHeight > 0))
        {
            return (0, 0, 0, 0);
        }

        double scale = Math.Min(boxWidth / svgWidth, boxHeight / svgHeight);
        double width = svgWidth * scale;
        double height = svgHeight * scale;
        return ((boxWidth - width) / 2, (boxHeight - height) / 2, width, height);
    }
}
