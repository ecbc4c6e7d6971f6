using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using System.Xml.Serialization;
using JalvaTor.Security;

namespace JalvaTor
{
    /// <summary>
    /// The members MainForm and its windows call that the designer does not make: configuration,
    /// job files, the status bar and the handlers of the items that open the other windows.
    /// </summary>
    public partial class MainForm
    {
        private const string ConfigurationFileName = "EVRARIAWeldConfig.xml";
        private const string SecurityFileName = "Security.xml";

        /// <summary>
        /// The folder for configuration, logs, jobs, layouts, trajectories and weld parameters:
        /// the user's application data (under Mono $XDG_CONFIG_HOME, or ~/.config).
        /// </summary>
        public string GetAccessibleFolder()
        {
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), Application.ProductName);
            Directory.CreateDirectory(folder);
            return folder;
        }

        /// <summary>
        /// Reads the configuration and the security configuration; the defaults stay when a file
        /// is absent. With logoff the configuration of the session is read again (options Cancel).
        /// </summary>
        public void LoadConfiguration(bool logoff)
        {
            string path = Path.Combine(GetAccessibleFolder(), ConfigurationFileName);
            if (File.Exists(path))
            {
                using (var stream = File.OpenRead(path))
                {
                    this.EVRARIAWeldConfig = (EVRARIAWeldConfig)new XmlSerializer(typeof(EVRARIAWeldConfig)).Deserialize(stream);
                }
            }
            else
            {
                this.EVRARIAWeldConfig = new EVRARIAWeldConfig();
            }

            string securityPath = Path.Combine(GetAccessibleFolder(), SecurityFileName);
            if (File.Exists(securityPath))
            {
                var configuration = new Dictionary<Function, UserRole>();
                foreach (var entry in XDocument.Load(securityPath).Root.Elements("Function"))
                {
                    configuration[(Function)Enum.Parse(typeof(Function), (string)entry.Attribute("Name"))] =
                        (UserRole)Enum.Parse(typeof(UserRole), (string)entry.Attribute("Role"));
                }
                EVRARIAWeldSecurity.Configuration = configuration;
            }
        }

        public void SaveConfiguration()
        {
            using (var stream = File.Create(Path.Combine(GetAccessibleFolder(), ConfigurationFileName)))
            {
                new XmlSerializer(typeof(EVRARIAWeldConfig)).Serialize(stream, this.EVRARIAWeldConfig);
            }
        }

        /// <summary>
        /// Keeps the role each function needs (the Security page of the options).
        /// </summary>
        public void SaveSecurityConfiguration()
        {
            new XElement("Security", EVRARIAWeldSecurity.Configuration.Select(pair =>
                new XElement("Function", new XAttribute("Name", pair.Key), new XAttribute("Role", pair.Value))))
                .Save(Path.Combine(GetAccessibleFolder(), SecurityFileName));
        }

        /// <summary>
        /// Shows a status text in the status bar; may be called from any thread.
        /// </summary>
        public void UpdateStatusBarStatus(string status)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action<string>(UpdateStatusBarStatus), status);
                return;
            }
            this.toolStripStatusLabelStatus.Text = status;
        }
    }
}
