// Stand-in for the spreadsheet host's part in running the add-in: it creates the application with
// a small sheet, loads AddinModule and raises AddinInitialize, shows the add-in's command bar and
// ribbon buttons by their captions in its main window, raises each button's event on click and
// raises AddinFinalize when the window closes.
using System;
using System.ComponentModel;
using System.Windows.Forms;
using AddinExpress.MSO;
using Excel = Microsoft.Office.Interop.Excel;

static class Program
{
    [STAThread]
    static void Main()
    {
        Excel.Application excel = new Excel.Application();
        excel.Selection = new Excel.Range(excel, 2, 2, 3, 3);
        ChartTamer.AddinModule module = new ChartTamer.AddinModule();
        module.HostApplication = excel;

        Form window = new Form { Text = "Spreadsheet host", Width = 900, Height = 330 };
        FlowLayoutPanel panel = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown };
        window.Controls.Add(panel);
        foreach (IComponent component in module.GetContainer().Components)
        {
            if (component is ADXCommandBar bar)
            {
                FlowLayoutPanel buttons = AddGroup(panel, "Command bar: " + bar.CommandBarName);
                foreach (ADXCommandBarButton button in bar.Controls)
                {
                    AddButton(buttons, button.Caption, () => button.RaiseClick());
                }
            }
            else if (component is ADXRibbonTab tab)
            {
                foreach (ADXRibbonGroup group in tab.Controls)
                {
                    FlowLayoutPanel buttons = AddGroup(panel, "Ribbon tab " + (tab.Caption ?? tab.IdMso) + ", group " + group.Caption);
                    foreach (ADXRibbonButton button in group.Controls)
                    {
                        AddButton(buttons, button.Caption, () => button.RaiseOnClick(false));
                    }
                }
            }
        }
        // The host's main window is open when the add-in starts, as the add-in parents its windows to it.
        window.Shown += (sender, e) => module.RaiseAddinInitialize();
        window.FormClosed += (sender, e) => module.RaiseAddinFinalize();
        Application.Run(window);
    }

    static FlowLayoutPanel AddGroup(Control parent, string title)
    {
        GroupBox box = new GroupBox { Text = title, Width = 860, Height = 56 };
        FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Fill };
        box.Controls.Add(buttons);
        parent.Controls.Add(box);
        return buttons;
    }

    static void AddButton(Control parent, string caption, Action click)
    {
        Button button = new Button { Text = caption, AutoSize = true };
        button.Click += (sender, e) => click();
        parent.Controls.Add(button);
    }
}
