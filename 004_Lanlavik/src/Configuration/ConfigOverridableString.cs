namespace Lanlavik.Configuration
{
    /// <summary>
    /// The override is used when we can be instructed to use a string from the
    /// configuration instead of the default one or the calculated one
    /// </summary>
    public class ConfigOverridableString
    {
        /// <summary>
        /// Null means not loaded yet; the parameterless GetFromConfig reloads whenever this is
        /// null.
        /// </summary>
        private string _text;
        /// <summary>
        /// The generated identifier for the string
        /// </summary>
        private readonly string _id = "";

        public ConfigOverridableString(string id)
        {
            this._id = id;
        }

        /// <summary>
        /// Gets or sets text
        /// </summary>
        public string Text
        {
            get
            {
                return this._text;
            }
            set
            {
                this._text = value;
            }
        }

        public string GetFromConfig()
        {
            // Because a missing key leaves the text null, every call retries the lookup until a
            // value is found.
            return this.GetFromConfig(this._text == null);
        }

        public string GetFromConfig(bool reInit)
        {
            if (reInit)
            {
                // Cleared before the lookup, so a key that disappeared gives null instead of the
                // old text.
                this._text = null;
                if (ConfigurationSettings.ExistAppSettings())
                {
                    object resourceString = ConfigurationSettings.AppSettings[this._id];
                    if (resourceString != null)
                    {
                        // The setting value is a resource key looked up in ApplicationResources,
                        // not the displayed text itself.
                        this._text = ApplicationResources.Instance.GetString(resourceString.ToString());
                    }
                }
            }

            return this._text;
        }
    }
}
