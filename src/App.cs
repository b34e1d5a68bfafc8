using System;
using System.Windows;
using System.Windows.Controls;

namespace WhosWhoAtFishSchool
{
    /// <summary>
    /// The application that the Silverlight plug-in creates from the XAP (SilverlightAppEntry).
    /// </summary>
    public class App : Application
    {
        public App()
        {
            this.Startup += new StartupEventHandler(this.Application_Startup);
        }

        /// <summary>
        /// Shows the game inside a Canvas, since Welcome.Content_Resized centres itself by setting
        /// Canvas.Left.
        /// </summary>
        private void Application_Startup(object sender, StartupEventArgs e)
        {
            Canvas root = new Canvas();
            root.Children.Add(new Welcome());
            this.RootVisual = root;
        }
    }
}
