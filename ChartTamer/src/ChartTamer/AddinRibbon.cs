/*
 * Supplies the chart picker's 16 by 16 images as static properties. There is one reset icon, plus
 * an enabled and a disabled variant of a column image and a bar image for each of the categories,
 * seasons, series, values, indiv, bucket and profile choices. Every property has an expression
 * body, so each read constructs a fresh blank Bitmap.
 */
using System.Drawing;

namespace ChartTamer
{
    /// <summary>
    /// The chart picker's images. The original art is not part of this code base: each is a blank
    /// placeholder.
    /// </summary>
    internal static class AddinRibbon
    {
        /// <summary>
        /// Two reads of the same property return different objects, so comparing them by reference
        /// is always false. Each Bitmap holds GDI+ resources that belong to the caller until it is
        /// disposed.
        /// </summary>
        internal static Bitmap resetIcon => new Bitmap(16, 16);
        /// <summary>
        /// Each group follows the same pattern: Column and Bar, each in Enabled and Disabled,
        /// giving four images per group.
        /// </summary>
        internal static Bitmap categoriesColumnEnabled => new Bitmap(16, 16);
        internal static Bitmap categoriesColumnDisabled => new Bitmap(16, 16);
        internal static Bitmap categoriesBarEnabled => new Bitmap(16, 16);
        internal static Bitmap categoriesBarDisabled => new Bitmap(16, 16);
        internal static Bitmap seasonsColumnEnabled => new Bitmap(16, 16);
        internal static Bitmap seasonsColumnDisabled => new Bitmap(16, 16);
        internal static Bitmap seasonsBarEnabled => new Bitmap(16, 16);
        internal static Bitmap seasonsBarDisabled => new Bitmap(16, 16);
        internal static Bitmap seriesColumnEnabled => new Bitmap(16, 16);
        internal static Bitmap seriesColumnDisabled => new Bitmap(16, 16);
        internal static Bitmap seriesBarEnabled => new Bitmap(16, 16);
        internal static Bitmap seriesBarDisabled => new Bitmap(16, 16);
        internal static Bitmap valuesColumnEnabled => new Bitmap(16, 16);
        internal static Bitmap valuesColumnDisabled => new Bitmap(16, 16);
        internal static Bitmap valuesBarEnabled => new Bitmap(16, 16);
        internal static Bitmap valuesBarDisabled => new Bitmap(16, 16);
        internal static Bitmap indivColumnEnabled => new Bitmap(16, 16);
        internal static Bitmap indivColumnDisabled => new Bitmap(16, 16);
        internal static Bitmap indivBarEnabled => new Bitmap(16, 16);
        internal static Bitmap indivBarDisabled => new Bitmap(16, 16);
        internal static Bitmap bucketColumnEnabled => new Bitmap(16, 16);
        internal static Bitmap bucketColumnDisabled => new Bitmap(16, 16);
        internal static Bitmap bucketBarEnabled => new Bitmap(16, 16);
        internal static Bitmap bucketBarDisabled => new Bitmap(16, 16);
        internal static Bitmap profileColumnEnabled => new Bitmap(16, 16);
        internal static Bitmap profileColumnDisabled => new Bitmap(16, 16);
        internal static Bitmap profileBarEnabled => new Bitmap(16, 16);
        internal static Bitmap profileBarDisabled => new Bitmap(16, 16);
    }
}
