using System.ComponentModel;
using System.Configuration;

namespace ListerUnDossier.Properties
{
    /// <summary>
    /// The program's remembered settings: user-scoped values are saved per user by Save(), the
    /// application-scoped updateUrl comes from the program's configuration.
    /// </summary>
    public sealed class Settings : ApplicationSettingsBase
    {
        private static Settings defaultInstance = (Settings) Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// Mono writes a user setting that was only read, never set, as an empty value: each is set
        /// again before saving, so that its value is written.
        /// </summary>
        protected override void OnSettingsSaving(object sender, CancelEventArgs e)
        {
            foreach (SettingsProperty property in Properties)
            {
                if (property.Attributes[typeof(UserScopedSettingAttribute)] != null)
                {
                    this[property.Name] = this[property.Name];
                }
            }
            base.OnSettingsSaving(sender, e);
        }

        /// <summary>
        /// 1 French, 2 English, as methods.langSelect reads it.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("1")]
        public int language
        {
            get { return (int) this["language"]; }
            set { this["language"] = value; }
        }

        /// <summary>
        /// 0 name, 1 type, 2 size, 3 date, as methods.orderBy reads it.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("0")]
        public int sortBy
        {
            get { return (int) this["sortBy"]; }
            set { this["sortBy"] = value; }
        }

        /// <summary>
        /// 0 ascending, 1 descending.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("0")]
        public int orderBy
        {
            get { return (int) this["orderBy"]; }
            set { this["orderBy"] = value; }
        }

        /// <summary>
        /// Extensions as a regex alternation such as "jpg|png"; empty for all files.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("")]
        public string filters
        {
            get { return (string) this["filters"]; }
            set { this["filters"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("")]
        public string formatDate
        {
            get { return (string) this["formatDate"]; }
            set { this["formatDate"] = value; }
        }

        /// <summary>
        /// Extension of the list file without the dot: "htm", "html" or "txt".
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("htm")]
        public string ext
        {
            get { return (string) this["ext"]; }
            set { this["ext"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool extInc
        {
            get { return (bool) this["extInc"]; }
            set { this["extInc"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool dir
        {
            get { return (bool) this["dir"]; }
            set { this["dir"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool files
        {
            get { return (bool) this["files"]; }
            set { this["files"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool subDir
        {
            get { return (bool) this["subDir"]; }
            set { this["subDir"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool filesDirHidden
        {
            get { return (bool) this["filesDirHidden"]; }
            set { this["filesDirHidden"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool dirDate
        {
            get { return (bool) this["dirDate"]; }
            set { this["dirDate"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool filesDate
        {
            get { return (bool) this["filesDate"]; }
            set { this["filesDate"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool nbElms
        {
            get { return (bool) this["nbElms"]; }
            set { this["nbElms"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool filesSize
        {
            get { return (bool) this["filesSize"]; }
            set { this["filesSize"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool sourceOnline
        {
            get { return (bool) this["sourceOnline"]; }
            set { this["sourceOnline"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool sourceHiddenFolder
        {
            get { return (bool) this["sourceHiddenFolder"]; }
            set { this["sourceHiddenFolder"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool zipList
        {
            get { return (bool) this["zipList"]; }
            set { this["zipList"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool rememberSettings
        {
            get { return (bool) this["rememberSettings"]; }
            set { this["rememberSettings"] = value; }
        }

        /// <summary>
        /// Where the version check asks for the latest version; it points at this machine, where
        /// stubs/update_server.py answers.
        /// </summary>
        [ApplicationScopedSetting, DefaultSettingValue("http://127.0.0.1:8731/version")]
        public string updateUrl
        {
            get { return (string) this["updateUrl"]; }
        }
    }
}
