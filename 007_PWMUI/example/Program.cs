/*
 * Builds the chosen panel and wraps it in a WPF window with OK and Cancel docked at the bottom. It
 * shows the window modally and turns the dialog result into the exit code: 0 when saved, 1
 * otherwise. For "als" the offset is loaded from the current user's registry before the panel is
 * built. It is written back only after the panel's OkClick returns true.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;
using PWMUI;

namespace PWMUIPanelHost
{
    /// <summary>
    /// Hosts one panel in a window with OK and Cancel, as the power manager's sub-window does:
    /// "exceptions" (default) for the exceptions list, "als" for the ambient light sensor offset,
    /// which is read from and written back to the product's registry key.
    /// </summary>
    internal static class Program
    {
        private const string ProductKey = @"Software\Evritra\PowerManager";
        private const string AlsOffsetValue = "AlsOffset";

        [STAThread]
        private static int Main(string[] args)
        {
            // The comparison is case-sensitive, so "ALS" or any other argument gives the
            // exceptions panel.
            bool als = args.Length > 0 && args[0] == "als";
            // This stays null for the exceptions panel; the OK handler uses that to decide whether
            // to write the registry.
            ALSSettingPanel alsPanel = null;
            ISubWindowPanel2 panel;
            if (als)
            {
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey(ProductKey))
                    alsPanel = new ALSSettingPanel(Convert.ToInt32(key == null ? 0 : key.GetValue(AlsOffsetValue, 0)));
                panel = alsPanel;
            }
            else
            {
                panel = new ExceptionsPanel();
            }

            Window window = new Window { Title = als ? "Ambient light sensor" : "Exceptions", Width = 420, Height = 360 };
            Button ok = new Button { Content = "OK", IsDefault = true, Width = 80, Margin = new Thickness(4) };
            Button cancel = new Button { Content = "Cancel", IsCancel = true, Width = 80, Margin = new Thickness(4) };
            ok.Click += delegate
            {
                // A false result keeps the window open, with no registry write and no DialogResult
                // set.
                if (!panel.OkClick())
                    return;
                if (alsPanel != null)
                {
                    using (RegistryKey key = Registry.CurrentUser.CreateSubKey(ProductKey))
                        key.SetValue(AlsOffsetValue, alsPanel.GetAlsOffset());
                }
                // Setting DialogResult closes the window and makes ShowDialog return true.
                window.DialogResult = true;
            };
            cancel.Click += delegate
            {
                panel.CancelClick();
                window.DialogResult = false;
            };

            StackPanel buttons = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right };
            buttons.Children.Add(ok);
            buttons.Children.Add(cancel);
            DockPanel.SetDock(buttons, Dock.Bottom);
            DockPanel content = new DockPanel { Margin = new Thickness(8) };
            content.Children.Add(buttons);
            // The panel is added last so that DockPanel's last-child fill gives it the space the
            // buttons leave.
            content.Children.Add(new ContentControl { Content = panel });
            window.Content = content;

            // Closing the window any other way makes ShowDialog return false, which gives exit
            // code 1.
            bool? saved = window.ShowDialog();
            Console.WriteLine(saved == true ? "Saved." : "Cancelled.");
            return saved == true ? 0 : 1;
        }
    }
}
