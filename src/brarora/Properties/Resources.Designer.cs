namespace brarora.Properties {
    using System;

    /// <summary>
    /// Resources.resx の文字列を取得するためのクラスです。
    /// </summary>
    internal class Resources {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("brarora.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static string AdditionalInfo => ResourceManager.GetString("AdditionalInfo");

        internal static string ContainedTextToolTip => ResourceManager.GetString("ContainedTextToolTip");

        internal static string ContextMenuRegistries => ResourceManager.GetString("ContextMenuRegistries");

        internal static string EncodingToolTip => ResourceManager.GetString("EncodingToolTip");
    }
}
