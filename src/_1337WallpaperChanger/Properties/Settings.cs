namespace _1337WallpaperChanger.Properties {
    
    // This class allows you to handle specific events on the settings class:
    //  The SettingsSaving event is raised before the setting values are saved.
    internal sealed partial class Settings {
        
        public Settings() {
            this.SettingsSaving += this.SettingsSavingEventHandler;
        }
        
        private void SettingsSavingEventHandler(object sender, global::System.ComponentModel.CancelEventArgs e) {
            // frmSync changes the collections in place (Clear and Add); Mono writes such a setting
            // only when it has been assigned, so each is assigned to itself before saving.
            IncludeLocalDirectories = IncludeLocalDirectories;
            IncludeRemoteDirectories = IncludeRemoteDirectories;
        }
    }
}
