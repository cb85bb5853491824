/*
 * Content kinds; the extra members are aliases for these two values.
 */
namespace CommonControls
{
    public enum PictureCheckBoxContentsType
    {
        Text = 0,
        Image = 1,
        Label = Text,
        TextOnly = Text,
        PictureText = Image
    }
}
