/*
 * Lazily opens one shared Configuration that layers a per-user roaming file over the
 * application-level file, and hands out its email and job-list sections. Every public member calls
 * CheckInstance first, so the first access opens the files, adds and encrypts any missing section,
 * and saves. A failure while opening or seeding logs the error, moves the user file aside, shows a
 * reset message and ends the process, so callers never get a null configuration back. Save writes
 * all sections back in full mode.
 */
namespace Iris.BatchJobs
{
    using System;
    using System.Configuration;
    using System.IO;
    using System.Windows.Forms;
    using Aster.Common;

    public class BatchJobsSettings
    {
        const string config_filename = "Iris.BatchJobs.config";
        const string email_section = "EmailSettings";
        const string jobs_section = "JobListSettings";
        /// <summary>
        /// Stays null until the first open succeeds; every member reads the same instance after
        /// that.
        /// </summary>
        private static Configuration m_Instance = null;

        public static Configuration Instance
        {
            get
            {
                CheckInstance();
                return m_Instance;
            }
        }

        public static EmailSettings EmailOptions
        {
            get
            {
                CheckInstance();
                // The cast throws InvalidCastException if the section registered under this name
                // has another type.
                return (EmailSettings)m_Instance.Sections[email_section];
            }
        }

        public static JobListSettings JoblistOptions
        {
            get
            {
                CheckInstance();
                return (JobListSettings)m_Instance.Sections[jobs_section];
            }
        }

        /// <summary>
        /// Returns at once after the first success, so the files are opened and seeded once per
        /// process.
        /// </summary>
        private static void CheckInstance()
        {
            if (m_Instance != null)
            {
                return;
            }

            // The user file has the same name as the application-level file, in a fixed two-level
            // subfolder of the roaming application-data folder.
            string userConfigFile = Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), string.Format(@"Evrinor{0}Iris3{0}", Path.DirectorySeparatorChar)), config_filename);
            var map = new ExeConfigurationFileMap { ExeConfigFilename = config_filename, RoamingUserConfigFilename = userConfigFile };
            try
            {
                // Opening at PerUserRoaming merges the machine, application-level and roaming user
                // files, and makes the roaming user file the level that saves go to.
                m_Instance = ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.PerUserRoaming);
                // Saves only when a section had to be added, so a start with both sections present
                // writes nothing here.
                if (InitiateMissingSections(userConfigFile))
                {
                    m_Instance.Save(ConfigurationSaveMode.Full);
                }
            }
            catch (Exception e)
            {
                // The unreadable user file is copied aside and deleted, so the next start begins
                // from defaults, as the message tells the user. This start ends here, as no
                // settings are open.
                Logger.LogCritical(e);
                BackupConfigFile(userConfigFile);
                ShowConfigurationErrorMessage();
                Environment.Exit(1);
            }
        }

        /// <summary>
        /// Returns true when at least one of the two sections was absent and has been added, which
        /// tells CheckInstance to save. A failure here is handled the same way as in CheckInstance,
        /// including ending the process.
        /// </summary>
        private static bool InitiateMissingSections(string userConfigFile)
        {
            try
            {
                var retVal = false;
                if (m_Instance.Sections[email_section] == null)
                {
                    InitiateSection(new EmailSettings(), email_section);
                    retVal = true;
                }
                if (m_Instance.Sections[jobs_section] == null)
                {
                    InitiateSection(new JobListSettings(), jobs_section);
                    retVal = true;
                }
                return retVal;
            }
            catch (Exception e)
            {
                Logger.LogCritical(e);
                BackupConfigFile(userConfigFile);
                ShowConfigurationErrorMessage();
                Environment.Exit(1);
                return false;
            }
        }

        private static void InitiateSection(ConfigurationSection section, string sectionName)
        {
            SectionInformation info = section.SectionInformation;
            // MachineToLocalUser allows the section to be defined at user level, which the roaming
            // user file needs.
            info.AllowExeDefinition = ConfigurationAllowExeDefinition.MachineToLocalUser;
            m_Instance.Sections.Add(sectionName, section);

            // Protection is set after Add, once the section belongs to m_Instance.
            EncryptSection(info);
        }

        /// <summary>
        /// If anything in the try throws, the section is protected with the data-protection
        /// provider alone. ForceSave makes the next Save write the section even if nothing in it
        /// changed.
        /// </summary>
        private static void EncryptSection(SectionInformation section)
        {
            try
            {
                section.ProtectSection("RsaProtectedConfigurationProvider");
                section.ProtectSection("DataProtectionConfigurationProvider");
                section.ForceSave = true;
            }
            catch
            {
                section.ProtectSection("DataProtectionConfigurationProvider");
                section.ForceSave = true;
            }
        }

        private static void ShowConfigurationErrorMessage()
        {
            MessageBox.Show(
                "The QuataLia failed to load settings. The program settings have been reset on this computer. Please restart the application",
                Application.ProductName,
                MessageBoxButtons.OK);
        }

        /// <summary>
        /// Copies the user file to a name with a millisecond timestamp suffix, such as
        /// "Iris.BatchJobs.config_" plus yyyyMMddHHmmssfff, and then deletes it. Errors are only
        /// logged, so the message and the exit that follow still run.
        /// </summary>
        private static void BackupConfigFile(string userConfigFile)
        {
            try
            {
                if (File.Exists(userConfigFile))
                {
                    File.Copy(userConfigFile, userConfigFile + "_" + DateTime.Now.ToString("yyyyMMddHHmmssfff"));
                    File.Delete(userConfigFile);
                }
            }
            catch (Exception e)
            {
                Logger.LogCritical(e);
            }
        }

        /// <summary>
        /// Opens the configuration first if needed; Full mode writes every property, including ones
        /// left at their defaults.
        /// </summary>
        public static void Save()
        {
            CheckInstance();
            m_Instance.Save(ConfigurationSaveMode.Full);
        }
    }
}
