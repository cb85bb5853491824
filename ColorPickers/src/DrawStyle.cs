/*
 * Shapes a swatch can paint; sdRoundRect and sdCircle alias Rectangle and Ellipse.
 */
namespace ColorPickers
{
        public enum DrawStyle
        {
            Rectangle,
            Ellipse,
            EllipseWithRectagleSelection,
            Image,
            sdRoundRect = Rectangle,
            sdCircle = Ellipse
        }
}
