/*
 * Keeps the user's settings across runs. These are the last-used paths of the file and animation
 * dialogs, the asset pack and dungeon folders, and the 3D view's background colour. Each property
 * reads and writes through the ApplicationSettingsBase indexer using its own name as the key, so a
 * renamed property needs a matching key. Assignments stay in memory until Save() writes them to
 * the user's configuration file.
 */
using System.Configuration;
using System.Drawing;

namespace GrimrockModelToolkit.Properties
{
    /// <summary>
    /// The user's settings, kept between runs by Save().
    /// </summary>
    public sealed class Settings : ApplicationSettingsBase
    {
        /// <summary>
        /// Every caller shares this one instance. Synchronized wraps it so that reads and writes
        /// from several threads are serialized.
        /// </summary>
        private static Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// Each path starts as an empty string, never null, until it is assigned and saved.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("")]
        public string LastOpenFilePath
        {
            get { return (string)this["LastOpenFilePath"]; }
            set { this["LastOpenFilePath"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("")]
        public string LastSaveFilePath
        {
            get { return (string)this["LastSaveFilePath"]; }
            set { this["LastSaveFilePath"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("")]
        public string LastImportFilePath
        {
            get { return (string)this["LastImportFilePath"]; }
            set { this["LastImportFilePath"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("")]
        public string LastExportFilePath
        {
            get { return (string)this["LastExportFilePath"]; }
            set { this["LastExportFilePath"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("")]
        public string LastAnimationPath
        {
            get { return (string)this["LastAnimationPath"]; }
            set { this["LastAnimationPath"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("")]
        public string LastAssimpAnimPath
        {
            get { return (string)this["LastAssimpAnimPath"]; }
            set { this["LastAssimpAnimPath"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("")]
        public string LastAnimSaveFilePath
        {
            get { return (string)this["LastAnimSaveFilePath"]; }
            set { this["LastAnimSaveFilePath"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("")]
        public string AssetPackPath
        {
            get { return (string)this["AssetPackPath"]; }
            set { this["AssetPackPath"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("")]
        public string DungeonPath
        {
            get { return (string)this["DungeonPath"]; }
            set { this["DungeonPath"] = value; }
        }

        /// <summary>
        /// The text "DimGray" is turned into the named Color by the settings type converter when
        /// the value is first read.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("DimGray")]
        public Color BackgroundColor
        {
            get { return (Color)this["BackgroundColor"]; }
            set { this["BackgroundColor"] = value; }
        }
    }
}
