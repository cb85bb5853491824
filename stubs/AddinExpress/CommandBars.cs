// Stand-in for the add-in framework's command bar and ribbon components: the properties the
// add-in sets and the click events, which the host raises with RaiseClick and RaiseOnClick.
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AddinExpress.MSO
{
    public delegate void ADXClick_EventHandler(object sender);

    public delegate void ADXRibbonOnAction_EventHandler(object sender, IRibbonControl control, bool pressed);

    /// <summary>
    /// Set by number only.
    /// </summary>
    public enum ADXMsoButtonStyle
    {
    }

    /// <summary>
    /// Set by number only.
    /// </summary>
    public enum ADXRibbons : long
    {
    }

    public enum ADXRibbonXControlSize
    {
        RibbonXControlRegular,
        RibbonXControlLarge
    }

    /// <summary>
    /// The ribbon control that was acted on.
    /// </summary>
    public interface IRibbonControl
    {
        string Id { get; }
    }

    public class ADXBaseControlCollection : List<ADXCommandBarControl>
    {
    }

    /// <summary>
    /// These components only store what is set on them and join the given container. Unlike the
    /// framework, no command bar, ribbon or image is ever built in a host application.
    /// </summary>
    public class ADXCommandBar : Component
    {
        public ADXCommandBar(IContainer container)
        {
            container.Add(this);
        }

        public string CommandBarName { get; set; }

        public string CommandBarTag { get; set; }

        public ADXBaseControlCollection Controls { get; } = new ADXBaseControlCollection();

        public ADXOfficeHostApp SupportedApps { get; set; }

        public bool Temporary { get; set; }

        public int UpdateCounter { get; set; }

        public bool Enabled { get; set; } = true;
    }

    public class ADXCommandBarControl : Component
    {
        public string Caption { get; set; }

        public string ControlTag { get; set; }

        public string DescriptionText { get; set; }

        public string TooltipText { get; set; }

        public bool Temporary { get; set; }

        public int UpdateCounter { get; set; }
    }

    public class ADXCommandBarButton : ADXCommandBarControl
    {
        public ADXCommandBarButton(IContainer container)
        {
            container.Add(this);
        }

        public event ADXClick_EventHandler Click;

        public int Image { get; set; }

        public ImageList ImageList { get; set; }

        public Color ImageTransparentColor { get; set; }

        public ADXMsoButtonStyle Style { get; set; }

        public void RaiseClick()
        {
            Click?.Invoke(this);
        }
    }

    public class ADXRibbonControl : Component, IRibbonControl
    {
        public string Caption { get; set; }

        public string Id { get; set; }

        public ADXRibbons Ribbons { get; set; }
    }

    public class ADXRibbonTab : ADXRibbonControl
    {
        public ADXRibbonTab(IContainer container)
        {
            container.Add(this);
        }

        public List<ADXRibbonGroup> Controls { get; } = new List<ADXRibbonGroup>();

        public string IdMso { get; set; }

        public string Context { get; set; }
    }

    public class ADXRibbonGroup : ADXRibbonControl
    {
        public ADXRibbonGroup(IContainer container)
        {
            container.Add(this);
        }

        public List<ADXRibbonButton> Controls { get; } = new List<ADXRibbonButton>();

        public string InsertBeforeId { get; set; }

        public string InsertBeforeIdMso { get; set; }

        public bool Visible { get; set; } = true;
    }

    public class ADXRibbonButton : ADXRibbonControl
    {
        public ADXRibbonButton(IContainer container)
        {
            container.Add(this);
        }

        public event ADXRibbonOnAction_EventHandler OnClick;

        public int Image { get; set; }

        public ImageList ImageList { get; set; }

        public Color ImageTransparentColor { get; set; }

        public string SuperTip { get; set; }

        public ADXRibbonXControlSize Size { get; set; }

        /// <summary>
        /// Raises OnClick with this button as the acted-on control.
        /// </summary>
        public void RaiseOnClick(bool pressed)
        {
            OnClick?.Invoke(this, this, pressed);
        }
    }
}
