using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace CommonControls
{
    /// <summary>
    /// Keeps its own copy of the assigned image and shows a bitmap copy in which one colour is made
    /// transparent.
    /// </summary>
    public class TransparentPictureBox : PictureBox
    {
        // when you set the image, we make a bitmap here to keep, that way we can 
        // make the transparency show itself
        protected Image _cache;

        // the color to make transparent - defaults to none
        protected Color _transparentColor = Color.Transparent;

        /// <summary>
        /// Creates a new instance of the TransparentPictureBox.
        /// </summary>
        public TransparentPictureBox()
            : base()
        {
        }
        /// <summary>
        /// Gets or sets the color to make transparent in the image.
        /// </summary>
        [Category("Appearance")]
        [DefaultValue(typeof(Color), "Transparent")]
        [Description("The color to make transparent in the displayed image. In order to remove transparency, choose Color.Transparent.")]
        public Color TransparentColor
        {
            get
            {
                return _transparentColor;
            }
            set
            {
                // Rebuilding from the cache undoes the old transparent colour before the new one
                // is applied.
                _transparentColor = value;
                ResetImage();
                MakeTransparent();
                this.Invalidate();
            }
        }

        /// <summary>
        /// Gets or sets the image to display in this control.
        /// </summary>
        [Category("Appearance")]
        [DefaultValue(null )]
        [Description("The image displayed in this control.")]
        public new Image Image
        {
            get
            {
                return base.Image;
            }
            set
            {
                // dispose of the old image
                if (_cache != null)
                {
                    _cache.Dispose();
                }

                // make a new cached copy of the image to clear out old transparency
                // and restore the real image if we have transparency
                _cache = value == null ? null : new Bitmap(value);
                ResetImage();
                MakeTransparent();
                this.Invalidate();
            }
        }

        protected void ResetImage()
        {
            // The displayed bitmap is always a copy of _cache, so disposing it leaves the cached
            // image intact.
            if (base.Image != null)
            {
                base.Image.Dispose();
                base.Image = null;
            }
            if (_cache != null)
            {
                Bitmap bmp = new Bitmap(_cache);
                base.Image = bmp;
            }
        }
        
        protected void MakeTransparent()
        {
            // Only Bitmap supports MakeTransparent. Other Image types are shown as they are.
            if (base.Image != null && base.Image is Bitmap)
            {
                (base.Image as Bitmap).MakeTransparent(_transparentColor);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (_cache != null)
                {
                    _cache.Dispose();
                }
                // the shown copy belongs to this control too
                if (base.Image != null)
                {
                    base.Image.Dispose();
                }
            }
            base.Dispose(disposing);
        }
    }
}
