/*
 * Binds the SMTP connection attributes of the EmailSettings configuration section and raises
 * PropertyChanged when a value really changes, so bound controls can refresh. Each setter compares
 * with the stored value first, so assigning the same value raises nothing. Setters for HostName,
 * Port and LogonName also raise a change for the derived EmailInfo text, since that text is built
 * from those three values.
 */
using System.Configuration;
using System.ComponentModel;

namespace Iris.BatchJobs
{
    //<EmailSettings Hostname="" Port="25" SSLEncryption="false" LogonName="" Password="" />
    public class EmailSettings : ConfigurationSection, INotifyPropertyChanged
    {
        [ConfigurationProperty("Hostname")]
        public string HostName
        {
            get { return (string)base["Hostname"]; }
            set { SetValue("Hostname", value, "EmailInfo"); }
        }


        /// <summary>
        /// With no Port attribute in the file, the getter returns 25; the int cast relies on this
        /// default.
        /// </summary>
        [ConfigurationProperty("Port", DefaultValue = 25)]
        public int Port
        {
            get { return (int)base["Port"]; }
            set
            {
                // Port has its own setter because the SetValue overloads only take string and
                // bool.
                if ((int)base["Port"] != value)
                {
                    base["Port"] = value;
                    NotifyPropertyChanged("Port");
                    NotifyPropertyChanged("EmailInfo");
                }

            }
        }


        [ConfigurationProperty("SSLEncryption", DefaultValue = false)]
        public bool SSLEncryption
        {
            get { return (bool)base["SSLEncryption"]; }
            set { SetValue("SSLEncryption", value); }
        }



        [ConfigurationProperty("LogonName")]
        public string LogonName
        {
            get { return (string)base["LogonName"]; }
            set { SetValue("LogonName", value, "EmailInfo"); }
        }


        [ConfigurationProperty("Password")]
        public string Password
        {
            // A missing Password attribute reads as an empty string rather than null.
            get { return base["Password"].EmptyIfNull(); }
            set { SetValue("Password", value); }
        }

        /// <summary>
        /// Read-only summary for display, e.g. HostName "mail", Port 25 and LogonName "ops" give
        /// "SMTP:mail:25 ¦ ops"; an empty host gives a prompt text instead.
        /// </summary>
        public string EmailInfo
        {
            get
            {
                if (string.IsNullOrEmpty(HostName))
                {
                    return "Click Edit to configure Email settings......";
                }
                else
                {
                    return string.Format("SMTP:{0}:{1} ¦ {2}", HostName, Port, LogonName);
                }
            }
        }

        public bool HasSettings
        {
            // True only when both host and logon name are non-empty; Port and Password are not
            // checked.
            get { return HostName.ContainsText() && LogonName.ContainsText(); }
        }

        #region INotifyPropertyChanged Members
        public event PropertyChangedEventHandler PropertyChanged;

        private void NotifyPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// String properties that don't feed EmailInfo pass an empty notify name, so only their own
        /// change is raised.
        /// </summary>
        private void SetValue(string propertyname, string value)
        {
            SetValue(propertyname, value, "");
        }

        private void SetValue(string propertyname, string value, string notifyProperty)
        {
            if ((string)base[propertyname] != value)
            {
                base[propertyname] = value;
                NotifyPropertyChanged(propertyname);

                // An empty name means no second notification.
                if (!string.IsNullOrEmpty(notifyProperty))
                {
                    NotifyPropertyChanged(notifyProperty);
                }
            }
        }
        /// <summary>
        /// Boolean counterpart; it never raises a change for EmailInfo.
        /// </summary>
        private void SetValue(string propertyname, bool value)
        {
            if ((bool)base[propertyname] != value)
            {
                base[propertyname] = value;
                NotifyPropertyChanged(propertyname);
            }
        }
        #endregion

    }
}
