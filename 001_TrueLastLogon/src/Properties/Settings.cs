namespace TrueLastLogon.Properties {
    
    
    // This class allows you to handle specific events on the settings class:
    //  The SettingsSaving event is raised before the setting values are saved.
    internal sealed partial class Settings {
        
        public Settings() {
            this.SettingsSaving += this.SettingsSavingEventHandler;
        }
        
        private void SettingsSavingEventHandler(object sender, global::System.ComponentModel.CancelEventArgs e) {
            // Mono saves a user setting with its value only once the setting has been assigned (else it writes it
            // empty), and the code edits the lists and dictionaries in place: each user setting is assigned again here.
            foreach (global::System.Configuration.SettingsPropertyValue value in this.PropertyValues) {
                if (value.Property.Attributes[typeof(global::System.Configuration.UserScopedSettingAttribute)] != null) {
                    this[value.Name] = value.PropertyValue;
                }
            }
        }
    }
}
