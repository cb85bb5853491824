using System;

namespace CommonControls
{
    /// <summary>
    /// Carries the picker cell whose checked state changed; its PosX and PosY give its column and row.
    /// </summary>
    public class GraphicalPickerCellCheckedChangedEventArgs : EventArgs
    {
        public PictureRadioCheckBox Cell;

        public GraphicalPickerCellCheckedChangedEventArgs(PictureRadioCheckBox cell)
        {
            Cell = cell;
        }
    }
}
